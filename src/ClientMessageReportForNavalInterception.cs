/*
 * Carries a report of a naval interception to a player: the region, four hit counts, and the
 * pieces transported and lost. Serialise writes these as a ClientMessage element, placing each
 * piece's Block or GroundSupportUnit XML inside a PlayingPiece wrapper. Deserialise rebuilds the
 * pieces through PlayingPiece.Deserialise. CallGameController passes every field to
 * GameController.ReportNavalInterception, on the main form's thread when called from elsewhere,
 * and returns the bool it gives in a ServerMessageAssignBoolReturn.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EuropeEngulfed.NET
{
    class ClientMessageReportForNavalInterception : ClientMessage, IGameControllerCaller
    {
        /// <summary>
        /// Acting player, stored and read by enum member name.
        /// </summary>
        private GameController.playerType player;
        private MapInfo.RegionID regionID;
        /// <summary>
        /// The four hit counts are plain integers sent as decimal text and passed to the controller
        /// unchanged, with no range check here.
        /// </summary>
        private int numFriendlyHitsOn6;
        private int numFriendlyHitsOn56;
        private int numEnemyHitsOn6;
        private int numEnemyHitsOn56;
        /// <summary>
        /// Each piece list is this message's own copy, but the pieces in it are the caller's
        /// objects.
        /// </summary>
        private List<PlayingPiece> piecesTransported;
        private List<PlayingPiece> piecesLost;

        /// <summary>
        /// Replaces a null piece list with an empty one, so the loops in Serialise and the
        /// controller call always get a list.
        /// </summary>
        public ClientMessageReportForNavalInterception(GameController.playerType player,
                                                        MapInfo.RegionID regionID,
                                                        int numFriendlyHitsOn6,
                                                        int numFriendlyHitsOn56,
                                                        int numEnemyHitsOn6,
                                                        int numEnemyHitsOn56,
                                                        List<PlayingPiece> piecesTransported,
                                                        List<PlayingPiece> piecesLost)
        {
            serverMessageToReturn = TCPServer.ServerRequestMessage.AskForNavalInterception;

            this.player = player;
            this.regionID = regionID;
            this.numFriendlyHitsOn6 = numFriendlyHitsOn6;
            this.numFriendlyHitsOn56 = numFriendlyHitsOn56;
            this.numEnemyHitsOn6 = numEnemyHitsOn6;
            this.numEnemyHitsOn56 = numEnemyHitsOn56;
            if (piecesTransported != null) this.piecesTransported = new List<PlayingPiece>(piecesTransported);
            else this.piecesTransported = new List<PlayingPiece>();
            if (piecesLost != null) this.piecesLost = new List<PlayingPiece>(piecesLost);
            else this.piecesLost = new List<PlayingPiece>();
        }

        /// <summary>
        /// Produces the element Deserialise reads; the child names written here are the case labels
        /// there.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode retVal = xml.CreateElement("ClientMessage");

            XmlAttribute attrib = xml.CreateAttribute("ClientMessageType");
            // Type label written in the ClientMessageType attribute.
            attrib.Value = "ClientMessageReportForNavalInterception";
            retVal.Attributes.Append(attrib);

            XmlNode node = xml.CreateElement("Player");
            node.InnerText = Enum.GetName(typeof(GameController.playerType), player);
            retVal.AppendChild(node);

            node = xml.CreateElement("RegionID");
            node.InnerText = Enum.GetName(typeof(MapInfo.RegionID), regionID);
            retVal.AppendChild(node);

            node = xml.CreateElement("NumFriendlyHitsOn6");
            node.InnerText = numFriendlyHitsOn6.ToString();
            retVal.AppendChild(node);

            node = xml.CreateElement("NumFriendlyHitsOn56");
            node.InnerText = numFriendlyHitsOn56.ToString();
            retVal.AppendChild(node);

            node = xml.CreateElement("NumEnemyHitsOn6");
            node.InnerText = numEnemyHitsOn6.ToString();
            retVal.AppendChild(node);

            node = xml.CreateElement("NumEnemyHitsOn56");
            node.InnerText = numEnemyHitsOn56.ToString();
            retVal.AppendChild(node);

            // Each piece gets a PlayingPiece wrapper holding the piece's own XML. Block is tested
            // before GroundSupportUnit, and the first type that matches supplies the Serialise
            // call.
            node = xml.CreateElement("PiecesTransported");
            foreach (PlayingPiece piece in piecesTransported)
            {
                PlayingPiece pieceCopy = piece;
                XmlNode pieceNode = xml.CreateElement("PlayingPiece");

                if (pieceCopy is Block)
                {
                    pieceNode.AppendChild(((Block)pieceCopy).Serialise(xml));
                }
                else if (pieceCopy is GroundSupportUnit)
                {
                    pieceNode.AppendChild(((GroundSupportUnit)pieceCopy).Serialise(xml));
                }

                node.AppendChild(pieceNode);
            }
            retVal.AppendChild(node);

            // Pieces lost use the same layout as pieces transported, under PiecesLost.
            node = xml.CreateElement("PiecesLost");
            foreach (PlayingPiece piece in piecesLost)
            {
                PlayingPiece pieceCopy = piece;
                XmlNode pieceNode = xml.CreateElement("PlayingPiece");

                if (pieceCopy is Block)
                {
                    pieceNode.AppendChild(((Block)pieceCopy).Serialise(xml));
                }
                else if (pieceCopy is GroundSupportUnit)
                {
                    pieceNode.AppendChild(((GroundSupportUnit)pieceCopy).Serialise(xml));
                }

                node.AppendChild(pieceNode);
            }
            retVal.AppendChild(node);

            return retVal;
        }

        /// <summary>
        /// Reads the element back with a switch on each child's name. Unknown names fall through, a
        /// missing child leaves its default, a repeated scalar overwrites, and a repeated list
        /// appends.
        /// </summary>
        public static ClientMessageReportForNavalInterception Deserialise(XmlNode node)
        {
            GameController.playerType player = GameController.playerType.AlliedPlayer;
            // Defaults used when a field is missing: AlliedPlayer, Albania and zero hits.
            MapInfo.RegionID regionID = MapInfo.RegionID.Albania;
            int numFriendlyHitsOn6 = 0;
            int numFriendlyHitsOn56 = 0;
            int numEnemyHitsOn6 = 0;
            int numEnemyHitsOn56 = 0;
            List<PlayingPiece> piecesTransported = new List<PlayingPiece>();
            List<PlayingPiece> piecesLost = new List<PlayingPiece>();

            foreach (XmlNode subNode in node)
            {
                switch (subNode.Name)
                {
                    case "Player":
                        player = (GameController.playerType)Enum.Parse(typeof(GameController.playerType), subNode.InnerText);
                        break;
                    case "RegionID":
                        regionID = (MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID), subNode.InnerText);
                        break;
                    case "NumFriendlyHitsOn6":
                        // int.Parse throws on text that is not an integer, which stops the whole
                        // read.
                        numFriendlyHitsOn6 = int.Parse(subNode.InnerText);
                        break;
                    case "NumFriendlyHitsOn56":
                        numFriendlyHitsOn56 = int.Parse(subNode.InnerText);
                        break;
                    case "NumEnemyHitsOn6":
                        numEnemyHitsOn6 = int.Parse(subNode.InnerText);
                        break;
                    case "NumEnemyHitsOn56":
                        numEnemyHitsOn56 = int.Parse(subNode.InnerText);
                        break;
                    case "PiecesTransported":
                        foreach (XmlNode pieceNode in subNode)
                        {
                            // Only PlayingPiece wrappers are read; the piece is their first child,
                            // which goes to PlayingPiece.Deserialise and is cast to PlayingPiece.
                            if (pieceNode.Name == "PlayingPiece")
                            {
                                piecesTransported.Add((PlayingPiece)PlayingPiece.Deserialise(pieceNode.ChildNodes[0]));
                            }
                        }
                        break;
                    case "PiecesLost":
                        foreach (XmlNode pieceNode in subNode)
                        {
                            if (pieceNode.Name == "PlayingPiece")
                            {
                                piecesLost.Add((PlayingPiece)PlayingPiece.Deserialise(pieceNode.ChildNodes[0]));
                            }
                        }
                        break;
                }
            }

            // The constructor copies these lists again into the new message's fields.
            return new ClientMessageReportForNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
        }

        /// <summary>
        /// Delegate target for the Invoke path; its arguments match the direct call below, in the
        /// same order.
        /// </summary>
        private bool ReportForNavalInterceptionCallback(GameController server)
        {
            return server.ReportNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
        }

        public ServerMessage CallGameController(GameController server)
        {
            bool retVal;
            // From a thread other than the main form's, the report runs through Invoke on the
            // form's thread, which waits for the callback and hands back its bool as an object.
            if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
            {
                EuropeEngulfedNETForm form = (EuropeEngulfedNETForm)EuropeEngulfedNETForm.MainForm;
                ClientMessage.GameControllerBoolCallback d = new ClientMessage.GameControllerBoolCallback(ReportForNavalInterceptionCallback);
                retVal = (bool)(form.Invoke(d, new object[] { server }));
            }
            else
            {
                retVal = server.ReportNavalInterception(player, regionID, numFriendlyHitsOn6, numFriendlyHitsOn56, numEnemyHitsOn6, numEnemyHitsOn56, piecesTransported, piecesLost);
            }

            // The controller's bool goes back wrapped in ServerMessageAssignBoolReturn.
            return new ServerMessageAssignBoolReturn(retVal);
        }
    }
}
