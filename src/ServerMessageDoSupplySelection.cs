/*
 * Asks a player to make supply selections and returns them as moves. The message carries four
 * values: the acting player, a final-supply flag, a per-region and per-country table of sea supply
 * solutions, and a per-region count of sea supply points. Serialise flattens the table into nested
 * Region, Country, SeaSupplySolution and SeaRegion elements keyed by enum-name attributes.
 * Deserialise rebuilds the same nesting and looks each sea region up again through
 * MapInfo.GetRegion. CallPlayer passes all four values to the local IPlayer and wraps the
 * SupplySelectionMove results in a moves reply.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageDoSupplySelection : ServerMessagePlayerCall
    {
        private GameController.playerType player;
        private bool finalSupply;
        /// <summary>
        /// The table is keyed by region, then by country, and each pair gives its list of sea
        /// supply solutions. An empty list is kept and serialises as a Country element with no
        /// children.
        /// </summary>
        private Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn;
        /// <summary>
        /// Sea supply points per region, written as one SeaSupplyPointsRegion element per key.
        /// </summary>
        private Dictionary<MapInfo.RegionID, int> seaSupplyPoints;

        public ServerMessageDoSupplySelection(GameController.playerType player, bool finalSupply, Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOSorUSingSeaToReturn, Dictionary<MapInfo.RegionID, int> seaSupplyPoints)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.DoSupplySelection;
            this.serverMessageExpected = TCPServer.ServerRequestMessage.MovesReturn;
            this.player = player;
            this.finalSupply = finalSupply;
            // Only the outer dictionary is copied, so the inner per-country dictionaries and
            // solution lists are still shared with the caller. Changing them afterwards changes
            // what this message serialises. A null argument becomes an empty dictionary.
            if (regionsCountryOOSorUSingSeaToReturn != null)
                this.regionsCountryOOSorUSingSeaToReturn = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>(regionsCountryOOSorUSingSeaToReturn);
            else this.regionsCountryOOSorUSingSeaToReturn = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>();
            if (seaSupplyPoints != null)
                this.seaSupplyPoints = new Dictionary<MapInfo.RegionID, int>(seaSupplyPoints);
            else this.seaSupplyPoints = new Dictionary<MapInfo.RegionID, int>();
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageDoSupplySelection";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("FinalSupply");
            // bool.ToString yields True or False, which Boolean.Parse in Deserialise reads back.
            tempNode.InnerText = this.finalSupply.ToString();
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("RegionsCountryOOSorUSingSeaToReturn");
            // For example, take one region key holding one country with one solution whose path
            // goes through two sea regions. It becomes one Region element with a RegionID
            // attribute, holding one Country child with a CountryID attribute. That child holds
            // one SeaSupplySolution child with a FromBeachHead attribute, which holds two
            // SeaRegion children naming each sea region in path order.
            foreach (MapInfo.RegionID key in this.regionsCountryOOSorUSingSeaToReturn.Keys)
            {
                MapInfo.RegionID regionId = key;
                System.Xml.XmlNode regionNode = xml.CreateElement("Region");
                System.Xml.XmlAttribute regionIdAttr = xml.CreateAttribute("RegionID");
                regionIdAttr.Value = Enum.GetName(typeof(MapInfo.RegionID), regionId);
                regionNode.Attributes.Append(regionIdAttr);
                foreach (MapInfo.CountryID key2 in this.regionsCountryOOSorUSingSeaToReturn[regionId].Keys)
                {
                    System.Xml.XmlNode countryNode = xml.CreateElement("Country");
                    System.Xml.XmlAttribute countryIDAttr = xml.CreateAttribute("CountryID");
                    countryIDAttr.Value = Enum.GetName(typeof(MapInfo.CountryID), key2);
                    countryNode.Attributes.Append(countryIDAttr);
                    foreach (GameController.SeaSupplySolution solution in this.regionsCountryOOSorUSingSeaToReturn[regionId][key2])
                    {
                        System.Xml.XmlNode solutionNode = xml.CreateElement("SeaSupplySolution");
                        System.Xml.XmlAttribute fromBeachHeadAttr = xml.CreateAttribute("FromBeachHead");
                        fromBeachHeadAttr.Value = solution.fromBeachHead.ToString();
                        solutionNode.Attributes.Append(fromBeachHeadAttr);
                        foreach (SeaRegion seaRegion in solution.seaRegionPath)
                        {
                            System.Xml.XmlNode seaRegionNode = xml.CreateElement("SeaRegion");
                            // Only the sea region's RegionID is written, not the region object.
                            // The receiver resolves that ID back to a region through MapInfo.
                            seaRegionNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), seaRegion.RegionID);
                            solutionNode.AppendChild(seaRegionNode);
                        }
                        countryNode.AppendChild(solutionNode);
                    }
                    regionNode.AppendChild(countryNode);
                }
                tempNode.AppendChild(regionNode);
            }
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("SeaSupplyPoints");
            // Dictionary key order is not guaranteed, so element order may differ from run to run.
            // Deserialise does not depend on that order.
            foreach (MapInfo.RegionID key in this.seaSupplyPoints.Keys)
            {
                MapInfo.RegionID regionId = key;
                System.Xml.XmlNode supplyPointsRegionNode = xml.CreateElement("SeaSupplyPointsRegion");
                System.Xml.XmlAttribute regionIDAttr = xml.CreateAttribute("RegionID");
                System.Xml.XmlAttribute supplyPointsAttr = xml.CreateAttribute("SupplyPoints");
                regionIDAttr.Value = Enum.GetName(typeof(MapInfo.RegionID), regionId);
                supplyPointsAttr.Value = this.seaSupplyPoints[regionId].ToString();
                supplyPointsRegionNode.Attributes.Append(regionIDAttr);
                supplyPointsRegionNode.Attributes.Append(supplyPointsAttr);
                tempNode.AppendChild(supplyPointsRegionNode);
            }
            root.AppendChild(tempNode);

            return root;
        }

        public new static ServerMessageDoSupplySelection Deserialise(System.Xml.XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            bool finalSupply = false;
            Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>> regionsCountryOOS = new Dictionary<MapInfo.RegionID, Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>>();
            Dictionary<MapInfo.RegionID, int> seaSupplyPoints = new Dictionary<MapInfo.RegionID, int>();

            foreach (System.Xml.XmlNode messageNode in node)
            {
                switch (messageNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                    case "FinalSupply":
                        // Boolean.Parse accepts True or False in any letter case and throws
                        // FormatException on any other text.
                        finalSupply = Boolean.Parse(messageNode.InnerText);
                        break;
                    case "RegionsCountryOOSorUSingSeaToReturn":
                        foreach (System.Xml.XmlNode regionNode in messageNode)
                        {
                            // Every child of this element is read as a Region with a RegionID
                            // attribute. Add throws ArgumentException if a RegionID appears twice,
                            // and the same happens for a repeated CountryID within one region.
                            MapInfo.RegionID regionId = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), regionNode.Attributes["RegionID"].Value);
                            regionsCountryOOS.Add(regionId, new Dictionary<MapInfo.CountryID, List<GameController.SeaSupplySolution>>());
                            foreach (System.Xml.XmlNode countryNode in regionNode)
                            {
                                MapInfo.CountryID countryID = (MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID), countryNode.Attributes["CountryID"].Value);
                                regionsCountryOOS[regionId].Add(countryID, new List<GameController.SeaSupplySolution>());
                                foreach (System.Xml.XmlNode solutionNode in countryNode)
                                {
                                    // Only SeaSupplySolution children become solutions, and other
                                    // nodes under a country are skipped.
                                    if (solutionNode.Name == "SeaSupplySolution")
                                    {
                                        GameController.SeaSupplySolution solution = new GameController.SeaSupplySolution();
                                        solution.fromBeachHead = Boolean.Parse(solutionNode.Attributes["FromBeachHead"].Value);
                                        // The path is rebuilt in document order, so the solution's
                                        // sea regions come back in the order they were written.
                                        solution.seaRegionPath = new List<SeaRegion>();
                                        foreach (System.Xml.XmlNode regionIDNode in solutionNode)
                                        {
                                            if (regionIDNode.Name == "SeaRegion")
                                            {
                                                // The ID is turned back into a region object through
                                                // MapInfo.GetRegion. The cast throws
                                                // InvalidCastException if the result is not a
                                                // SeaRegion.
                                                solution.seaRegionPath.Add((SeaRegion)MapInfo.GetRegion((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), regionIDNode.InnerText)));
                                            }
                                        }
                                        regionsCountryOOS[regionId][countryID].Add(solution);
                                    }
                                }
                            }
                        }
                        break;
                    case "SeaSupplyPoints":
                        foreach (System.Xml.XmlNode regionNode in messageNode)
                        {
                            // Each SeaSupplyPointsRegion gives one entry: RegionID names the key
                            // and SupplyPoints is parsed as an Int32. A SupplyPoints value of 3
                            // therefore restores the number 3. A repeated RegionID makes Add
                            // throw.
                            seaSupplyPoints.Add((MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), regionNode.Attributes["RegionID"].Value),
                                Int32.Parse(regionNode.Attributes["SupplyPoints"].Value)
                                );
                        }
                        break;
                }
            }

            return new ServerMessageDoSupplySelection(player, finalSupply, regionsCountryOOS, seaSupplyPoints);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            List<SupplySelectionMove> performedMoves = player.DoSupplySelection(this.player, finalSupply, regionsCountryOOSorUSingSeaToReturn, seaSupplyPoints);
            // The SupplySelectionMove list is copied into a List<Move> because List<T> is
            // invariant.
            List<Move> movesToReturn = new List<Move>();
            foreach (SupplySelectionMove move in performedMoves)
            {
                movesToReturn.Add(move);
            }

            return new ClientMessageMovesReturn(movesToReturn);
        }
    }
}
