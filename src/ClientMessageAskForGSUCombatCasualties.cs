/*
 * Carries a request for a player to assign GSU casualties in a combat in one region. It holds both
 * sides' GSU counts per country, both sides' die rolls, a breakthrough flag and the countries
 * spending SA. The constructor copies every collection, Serialise writes them as child elements of
 * a ClientMessage element, and Deserialise reads them back by element name through a switch.
 * CallGameController hands all the fields to GameController.AskForGSUCombatCasualties on the main
 * form's thread and returns the resulting per-country counts in a
 * ServerMessageAskForGSUCombatCasualtiesReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageAskForGSUCombatCasualties : ClientMessage, IGameControllerCaller
    {
        /// <summary>
        /// The player who makes the casualty choice is stored apart from defendingPlayer, and the
        /// two may hold the same value or different ones.
        /// </summary>
        private GameController.playerType playerAssigningCasualties;
        private GameController.playerType defendingPlayer;
        private MapInfo.RegionID regionID;
        /// <summary>
        /// Maps each country to a GSU count. A Dictionary holds each country at most once, and
        /// Deserialise relies on this.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> defendingGSUSelections;
        private Dictionary<MapInfo.CountryID, int> attackingGSUSelections;
        /// <summary>
        /// Die rolls are kept in the order given, and Serialise followed by Deserialise keeps that
        /// order.
        /// </summary>
        private List<int> defendingDieRolls;
        private List<int> attackingDieRolls;
        private bool breakThrough;
        private List<MapInfo.CountryID> countriesSpendingSA;

        public ClientMessageAskForGSUCombatCasualties(GameController.playerType playerAssigningCasualties, GameController.playerType defendingPlayer, MapInfo.RegionID regionID, Dictionary<MapInfo.CountryID, int> defendingGSUSelections, Dictionary<MapInfo.CountryID, int> attackingGSUSelections, List<int> defendingDieRolls, List<int> attackingDieRolls, bool breakThrough, List<MapInfo.CountryID> countriesSpendingSA)
        {
            // Tags the message with its TCPServer.ServerRequestMessage kind, held in the field
            // inherited from ClientMessage.
            this.serverMessageToReturn = TCPServer.ServerRequestMessage.AskForGSUCombatCasualties;

            this.playerAssigningCasualties = playerAssigningCasualties;
            this.defendingPlayer = defendingPlayer;
            this.regionID = regionID;
            // Each collection is copied so the message is unaffected by later changes to the
            // caller's objects. A null argument becomes an empty collection, which serialises as
            // an empty element.
            if (defendingGSUSelections != null)
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>(defendingGSUSelections);
            else
                this.defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (attackingGSUSelections != null)
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>(attackingGSUSelections);
            else
                this.attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            if (defendingDieRolls != null)
                this.defendingDieRolls = new List<int>(defendingDieRolls);
            else
                this.defendingDieRolls = new List<int>();
            if (attackingDieRolls != null)
                this.attackingDieRolls = new List<int>(attackingDieRolls);
            else
                this.attackingDieRolls = new List<int>();
            this.breakThrough = breakThrough;
            if (countriesSpendingSA != null)
                this.countriesSpendingSA = new List<MapInfo.CountryID>(countriesSpendingSA);
            else
                this.countriesSpendingSA = new List<MapInfo.CountryID>();
        }

        /// <summary>
        /// The element names and attribute formats written here are the ones Deserialise matches,
        /// so a change on one side must be made on the other.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode clientMessageNode = xml.CreateElement("ClientMessage");
            XmlAttribute clientMessageTypeAttribute = xml.CreateAttribute("ClientMessageType");
            clientMessageTypeAttribute.Value = "ClientMessageAskForGSUCombatCasualties";
            clientMessageNode.Attributes.Append(clientMessageTypeAttribute);

            XmlNode playerAssigningCasualtiesNode = xml.CreateElement("PlayerAssigningCasualties");
            playerAssigningCasualtiesNode.InnerText = Enum.GetName(typeof(GameController.playerType), playerAssigningCasualties);
            clientMessageNode.AppendChild(playerAssigningCasualtiesNode);

            XmlNode defendingPlayerNode = xml.CreateElement("DefendingPlayer");
            defendingPlayerNode.InnerText = Enum.GetName(typeof(GameController.playerType), defendingPlayer);
            clientMessageNode.AppendChild(defendingPlayerNode);

            XmlNode regionIDNode = xml.CreateElement("RegionID");
            regionIDNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            clientMessageNode.AppendChild(regionIDNode);

            // Each entry becomes a GSUSelection element with country and number attributes. For
            // example, an entry mapping a country to 2 gives country set to that country's member
            // name and number set to 2. Dictionary enumeration order is unspecified, so the order
            // of these elements carries no meaning.
            XmlNode defendingGSUSelectionsNode = xml.CreateElement("DefendingGSUSelections");
            MapInfo.CountryID currentCountry;
            XmlAttribute countryAttrib,numberAttrib;
            XmlNode gsuSelection;
            foreach (MapInfo.CountryID country in this.defendingGSUSelections.Keys)
            {
                currentCountry = country;

                countryAttrib = xml.CreateAttribute("country");
                numberAttrib = xml.CreateAttribute("number");
                gsuSelection = xml.CreateElement("GSUSelection");

                countryAttrib.Value = Enum.GetName(typeof(MapInfo.CountryID), currentCountry);
                numberAttrib.Value = this.defendingGSUSelections[currentCountry].ToString();

                gsuSelection.Attributes.Append(countryAttrib);
                gsuSelection.Attributes.Append(numberAttrib);

                defendingGSUSelectionsNode.AppendChild(gsuSelection);
            }
            clientMessageNode.AppendChild(defendingGSUSelectionsNode);

            // The same variable is reused to build the AttackingGSUSelections element, whose
            // values come from attackingGSUSelections.
            defendingGSUSelectionsNode = xml.CreateElement("AttackingGSUSelections");
            foreach (MapInfo.CountryID country in this.attackingGSUSelections.Keys)
            {
                currentCountry = country;

                countryAttrib = xml.CreateAttribute("country");
                numberAttrib = xml.CreateAttribute("number");
                gsuSelection = xml.CreateElement("GSUSelection");

                countryAttrib.Value = Enum.GetName(typeof(MapInfo.CountryID), currentCountry);
                numberAttrib.Value = this.attackingGSUSelections[currentCountry].ToString();

                gsuSelection.Attributes.Append(countryAttrib);
                gsuSelection.Attributes.Append(numberAttrib);

                defendingGSUSelectionsNode.AppendChild(gsuSelection);
            }
            clientMessageNode.AppendChild(defendingGSUSelectionsNode);

            // Rolls are written one DieRoll element each, in list order, as decimal text. For
            // example, rolls 6 then 3 become two DieRoll elements with texts 6 and 3.
            XmlNode defendingDieRollsNode = xml.CreateElement("DefendingDieRolls");
            int currentDieRoll;
            XmlNode dieRollNode;
            foreach (int dieRoll in this.defendingDieRolls)
            {
                currentDieRoll = dieRoll;
                dieRollNode = xml.CreateElement("DieRoll");
                dieRollNode.InnerText = currentDieRoll.ToString();

                defendingDieRollsNode.AppendChild(dieRollNode);
            }
            clientMessageNode.AppendChild(defendingDieRollsNode);

            // The reused variable now holds the AttackingDieRolls element, filled from
            // attackingDieRolls in the same way.
            defendingDieRollsNode = xml.CreateElement("AttackingDieRolls");
            foreach (int dieRoll in this.attackingDieRolls)
            {
                currentDieRoll = dieRoll;
                dieRollNode = xml.CreateElement("DieRoll");
                dieRollNode.InnerText = currentDieRoll.ToString();

                defendingDieRollsNode.AppendChild(dieRollNode);
            }
            clientMessageNode.AppendChild(defendingDieRollsNode);

            XmlNode breakThroughNode = xml.CreateElement("BreakThrough");
            // bool.ToString gives True or False, which bool.Parse reads back.
            breakThroughNode.InnerText = breakThrough.ToString();
            clientMessageNode.AppendChild(breakThroughNode);

            // Each country spending SA becomes a CountrySpendingSA element holding its member
            // name, in list order.
            XmlNode countriesSpendingSANode = xml.CreateElement("CountriesSpendingSA");
            XmlNode countrySpendingSANode;
            foreach (MapInfo.CountryID countryID in this.countriesSpendingSA)
            {
                currentCountry = countryID;
                countrySpendingSANode = xml.CreateElement("CountrySpendingSA");
                countrySpendingSANode.InnerText = Enum.GetName(typeof(MapInfo.CountryID), currentCountry);
                countriesSpendingSANode.AppendChild(countrySpendingSANode);
            }
            clientMessageNode.AppendChild(countriesSpendingSANode);

            return clientMessageNode;
        }

        public static ClientMessageAskForGSUCombatCasualties Deserialise(XmlNode node)
        {
            // These defaults stand when an element is absent: both players AlliedPlayer, region
            // Albania, no breakthrough and empty collections.
            GameController.playerType playerAssigningCasualties = GameController.playerType.AlliedPlayer;
            GameController.playerType defendingPlayer = GameController.playerType.AlliedPlayer;
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            Dictionary<MapInfo.CountryID, int> defendingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            Dictionary<MapInfo.CountryID, int> attackingGSUSelections = new Dictionary<MapInfo.CountryID, int>();
            List<int> defendingDieRolls = new List<int>();
            List<int> attackingDieRolls = new List<int>();
            bool breakthrough = false;
            List<MapInfo.CountryID> countriesSpendingSA = new List<MapInfo.CountryID>();
            // Child elements are matched by name in any order, and names the switch does not list
            // are skipped.
            foreach (XmlNode childNode in node)
            {
                switch (childNode.Name)
                {
                    case "PlayerAssigningCasualties":
                        playerAssigningCasualties = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case "DefendingPlayer":
                        defendingPlayer = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), childNode.InnerText);
                        break;
                    case "DefendingGSUSelections":
                        // Every child is read as a selection regardless of its name. A repeated
                        // country makes Dictionary.Add throw, and int.Parse throws on non-numeric
                        // number text.
                        foreach (XmlNode gsuSelection in childNode)
                        {
                            defendingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gsuSelection.Attributes["country"].Value), int.Parse(gsuSelection.Attributes["number"].Value));
                        }
                        break;
                    case "AttackingGSUSelections":
                        // Reads the attacker's selections with the same rules, so duplicates or
                        // bad numbers throw here too.
                        foreach (XmlNode gsuSelection in childNode)
                        {
                            attackingGSUSelections.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), gsuSelection.Attributes["country"].Value), int.Parse(gsuSelection.Attributes["number"].Value));
                        }
                        break;
                    case "DefendingDieRolls":
                        // Every child is parsed as an int, whatever its name, and added in
                        // document order, so rolls 6 then 3 come back as 6 then 3.
                        foreach (XmlNode dieRollNode in childNode)
                        {
                            defendingDieRolls.Add(int.Parse(dieRollNode.InnerText));
                        }
                        break;
                    case "AttackingDieRolls":
                        foreach (XmlNode dieRollNode in childNode)
                        {
                            attackingDieRolls.Add(int.Parse(dieRollNode.InnerText));
                        }
                        break;
                    case "BreakThrough":
                        breakthrough = bool.Parse(childNode.InnerText);
                        break;
                    case "CountriesSpendingSA":
                        foreach (XmlNode countrySpendingSANode in childNode)
                        {
                            // Unlike the selection and die-roll lists, this list keeps only
                            // children named CountrySpendingSA.
                            if (countrySpendingSANode.Name == "CountrySpendingSA")
                            {
                                countriesSpendingSA.Add((MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), countrySpendingSANode.InnerText));
                            }
                        }
                        break;
                    // A missing RegionID element leaves the Albania default.
                    case "RegionID":
                        regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), childNode.InnerText);
                        break;
                }
            }
            // The constructor copies the freshly built collections once more.
            return new ClientMessageAskForGSUCombatCasualties(playerAssigningCasualties, defendingPlayer, regionID, defendingGSUSelections, attackingGSUSelections, defendingDieRolls, attackingDieRolls, breakthrough, countriesSpendingSA);
        }

        /// <summary>
        /// Matches the GameControllerGSUCombatCasualtiesCallback delegate so that Control.Invoke
        /// can run it.
        /// </summary>
        private Dictionary<MapInfo.CountryID, int> AskForGSUCombatCasualtiesCallback(GameController server)
        {
            return server.AskForGSUCombatCasualties(this.playerAssigningCasualties, this.defendingPlayer, this.regionID, this.defendingGSUSelections, this.attackingGSUSelections, this.defendingDieRolls, this.attackingDieRolls, this.breakThrough, this.countriesSpendingSA);
        }

        public ServerMessage CallGameController(GameController server)
        {
            Dictionary<MapInfo.CountryID, int> unitLossSelections;
            // Off the form's thread, Invoke runs the callback on it and blocks until the result
            // returns as object, hence the cast. On the form's own thread the GameController is
            // called directly with the same arguments.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
                unitLossSelections = (Dictionary<MapInfo.CountryID, int>)EuropeEngulfedNETForm.MainForm.Invoke(new GameControllerGSUCombatCasualtiesCallback(AskForGSUCombatCasualtiesCallback), server);
            else
                unitLossSelections = server.AskForGSUCombatCasualties(this.playerAssigningCasualties, this.defendingPlayer, this.regionID, this.defendingGSUSelections, this.attackingGSUSelections, this.defendingDieRolls, this.attackingDieRolls, this.breakThrough, this.countriesSpendingSA);

            // The per-country loss counts go back unchanged in the reply message.
            return new ServerMessageAskForGSUCombatCasualtiesReturn(unitLossSelections);
        }
    }
}
