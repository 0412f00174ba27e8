/*
 * Reports the outcome of a naval interception in one region to a player and returns the player's
 * boolean result. The message holds the player, the region, four hit counts, and two piece lists:
 * pieces transported and pieces lost. Serialise writes each scalar as its own element and each
 * piece inside a PlayingPiece wrapper. Deserialise parses the scalars and hands each wrapper's
 * first child to PlayingPiece.Deserialise. CallPlayer passes everything to the local IPlayer's
 * ReportNavalInterception and returns its result as a ClientMessageBoolReturn.
 */
using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    class ServerMessageReportForNavalInterception : ServerMessagePlayerCall
    {
        private GameController.playerType player;
        private MapInfo.RegionID regionID;
        /// <summary>
        /// The four hit counts travel as plain decimal integers and are passed on unchanged.
        /// Nothing here checks their range or how they relate to each other.
        /// </summary>
        private int numFriendlyHitsOn6;
        private int numFriendlyHitsOn56;
        private int numEnemyHitsOn6;
        private int numEnemyHitsOn56;
        /// <summary>
        /// Both piece lists are copied in the constructor, so later changes to the caller's lists
        /// do not affect the message. The pieces themselves are shared, not copied.
        /// </summary>
        private List<PlayingPiece> piecesTransported;
        private List<PlayingPiece> piecesLost;

        public ServerMessageReportForNavalInterception(GameController.playerType player, MapInfo.RegionID regionID, int numFriendlyHitsOn6, int numFriendlyHitsOn56, int numEnemyHitsOn6, int numEnemyHitsOn56, List<PlayingPiece> piecesTransported, List<PlayingPiece> piecesLost)
        {
            this.clientMessageToReturn = TCPClient.ClientMessageType.ReportForNavalInterception;
            // The expected reply is a boolean, which matches the ClientMessageBoolReturn built in
            // CallPlayer.
            this.serverMessageExpected = TCPServer.ServerRequestMessage.boolReturn;
            this.player = player;
            this.regionID = regionID;
            this.numFriendlyHitsOn6 = numFriendlyHitsOn6;
            this.numFriendlyHitsOn56 = numFriendlyHitsOn56;
            this.numEnemyHitsOn6 = numEnemyHitsOn6;
            this.numEnemyHitsOn56 = numEnemyHitsOn56;
            if (piecesTransported != null)
                this.piecesTransported = new List<PlayingPiece>(piecesTransported);
            else this.piecesTransported = new List<PlayingPiece>();
            if (piecesLost != null)
                this.piecesLost = new List<PlayingPiece>(piecesLost);
            else this.piecesLost = new List<PlayingPiece>();
        }

        public override System.Xml.XmlNode Serialise(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlNode root = xml.CreateElement("ServerMessage");

            System.Xml.XmlAttribute type = xml.CreateAttribute("ServerMessageType");
            type.Value = "ServerMessageReportForNavalInterception";
            root.Attributes.Append(type);

            System.Xml.XmlNode tempNode = xml.CreateElement("Player");
            tempNode.InnerText = Enum.GetName(typeof(GameController.playerType), this.player);
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("RegionID");
            tempNode.InnerText = Enum.GetName(typeof(MapInfo.RegionID), this.regionID);
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("NumFriendlyHitsOn6");
            // int.ToString and Int32.Parse form the round trip, so a count of 2 is written as the
            // text 2 and read back as 2.
            tempNode.InnerText = this.numFriendlyHitsOn6.ToString();
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("NumFriendlyHitsOn56");
            tempNode.InnerText = this.numFriendlyHitsOn56.ToString();
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("NumEnemyHitsOn6");
            tempNode.InnerText = this.numEnemyHitsOn6.ToString();
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("NumEnemyHitsOn56");
            tempNode.InnerText = this.numEnemyHitsOn56.ToString();
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("PiecesTransported");
            foreach (PlayingPiece playingPiece in this.piecesTransported)
            {
                // Each piece gets its own PlayingPiece wrapper, so list length and order survive
                // the round trip even though the piece's own node sits one level down.
                System.Xml.XmlNode pieceNode = xml.CreateElement("PlayingPiece");
                // Only Block and GroundSupportUnit pieces write content, and any other kind of
                // piece leaves an empty wrapper. The Block test runs first, so a piece matching
                // both tests would be written as a Block.
                if (playingPiece is Block)
                {
                    pieceNode.AppendChild(((Block)playingPiece).Serialise(xml));
                }
                else if (playingPiece is GroundSupportUnit)
                {
                    pieceNode.AppendChild(((GroundSupportUnit)playingPiece).Serialise(xml));
                }
                tempNode.AppendChild(pieceNode);
            }
            root.AppendChild(tempNode);

            tempNode = xml.CreateElement("PiecesLost");
            foreach (PlayingPiece playingPiece in this.piecesLost)
            {
                System.Xml.XmlNode pieceNode = xml.CreateElement("PlayingPiece");
                if (playingPiece is Block)
                {
                    pieceNode.AppendChild(((Block)playingPiece).Serialise(xml));
                }
                else if (playingPiece is GroundSupportUnit)
                {
                    pieceNode.AppendChild(((GroundSupportUnit)playingPiece).Serialise(xml));
                }
                tempNode.AppendChild(pieceNode);
            }
            root.AppendChild(tempNode);

            return root;
        }

        public new static ServerMessageReportForNavalInterception Deserialise(System.Xml.XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // If an element is missing, the fallbacks are AlliedPlayer, Albania, zero for every
            // hit count, and empty piece lists.
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            int numFriendlyHitsOn6 = 0;
            int numFriendlyHitsOn56 = 0;
            int numEnemyHitsOn6 = 0;
            int numEnemyHitsOn56 = 0;
            List<PlayingPiece> piecesTransported = new List<PlayingPiece>();
            List<PlayingPiece> piecesLost = new List<PlayingPiece>();

            foreach (System.Xml.XmlNode messageNode in node)
            {
                switch (messageNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), messageNode.InnerText);
                        break;
                    case "RegionID":
                        regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), messageNode.InnerText);
                        break;
                    case "NumFriendlyHitsOn6":
                        // Int32.Parse throws FormatException on non-numeric text and
                        // OverflowException outside the Int32 range.
                        numFriendlyHitsOn6 = Int32.Parse(messageNode.InnerText);
                        break;
                    case "NumFriendlyHitsOn56":
                        numFriendlyHitsOn56 = Int32.Parse(messageNode.InnerText);
                        break;
                    case "NumEnemyHitsOn6":
                        numEnemyHitsOn6 = Int32.Parse(messageNode.InnerText);
                        break;
                    case "NumEnemyHitsOn56":
                        numEnemyHitsOn56 = Int32.Parse(messageNode.InnerText);
                        break;
                    case "PiecesTransported":
                        foreach (System.Xml.XmlNode pieceNode in messageNode)
                        {
                            if (pieceNode.Name == "PlayingPiece")
                            {
                                // Only the wrapper's first child node is read, so
                                // PlayingPiece.Deserialise receives the node that Block or
                                // GroundSupportUnit wrote.
                                piecesTransported.Add(PlayingPiece.Deserialise(pieceNode.ChildNodes[0]));
                            }
                        }
                        break;
                    case "PiecesLost":
                        foreach (System.Xml.XmlNode pieceNode in messageNode)
                        {
                            if (pieceNode.Name == "PlayingPiece")
                            {
                                // Lost pieces are read the same way, in document order, so the
                                // list matches the order in which they were serialised.
                                piecesLost.Add(PlayingPiece.Deserialise(pieceNode.ChildNodes[0]));
                            }
                        }
                        break;
                }
            }

            return new ServerMessageReportForNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
        }

        public override ClientMessage CallPlayer(IPlayer player)
        {
            // The player, region, counts and lists all come from the message, while the parameter
            // is the local player object receiving the report. Its boolean result is sent back
            // unchanged.
            bool result = player.ReportNavalInterception(this.player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);

            return new ClientMessageBoolReturn(result);
        }
    }
}
