/*
 * Asks whether to intercept a sea transport, showing three owner-drawn tile lists: the pieces
 * being carried, the fleets of the moving player's side, and those of the other side. The
 * constructor decides whose fleets go in which list from the moving player and the sea region. It
 * fills each list view with one text item per piece or fleet. The DrawItem handlers paint each
 * tile by indexing the matching field list with the item's index. The buttons report the answer
 * through DialogResult: Yes to intercept, No to decline, Cancel from the eye button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    partial class AskForNavalInterceptionDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Here the friendly fleets belong to the side making the sea move and the enemy fleets to
        /// the other side; the title names the destination and the sea crossed.
        /// </summary>
        public AskForNavalInterceptionDialog(SeaMoveOperationalMove seaMove, IGameStateInfoProvider gameInfoProvider)
        {
            InitializeComponent();
            this.askNavalInterceptionDialogTitleLabel.Text = "Intercept units En route to " + Enum.GetName(typeof(MapInfo.RegionID), seaMove.DisEmbarkationRegion) + " through " + Enum.GetName(typeof(MapInfo.RegionID), seaMove.SeaRegionTransportedThrough);
            if (seaMove.Player == GameController.playerType.AxisPlayer)
            {
                // For an Axis move, Germany is the moving side in the Baltic and the Atlantic and
                // Italy in the Mediterranean. The other side is the USSR in the Baltic and Great
                // Britain plus France in the other two seas.
                if (seaMove.SeaRegionTransportedThrough == MapInfo.RegionID.BalticSea)
                {
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, seaMove.SeaRegionTransportedThrough);
                    this.enemyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, seaMove.SeaRegionTransportedThrough);
                }
                else if (seaMove.SeaRegionTransportedThrough == MapInfo.RegionID.AtlanticOcean)
                {
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, seaMove.SeaRegionTransportedThrough);
                    this.enemyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, seaMove.SeaRegionTransportedThrough);
                    // France's fleets are appended after the British ones, so the other side's
                    // tiles show British fleets first, then French.
                    this.enemyFleetPoints.AddRange(gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, seaMove.SeaRegionTransportedThrough));
                }
                else if (seaMove.SeaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
                {
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, seaMove.SeaRegionTransportedThrough);
                    this.enemyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, seaMove.SeaRegionTransportedThrough);
                    this.enemyFleetPoints.AddRange(gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, seaMove.SeaRegionTransportedThrough));
                }
            }
            else
            {
                // Allied moves mirror the Axis branches with the two sides swapped.
                if (seaMove.SeaRegionTransportedThrough == MapInfo.RegionID.BalticSea)
                {
                    this.enemyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, seaMove.SeaRegionTransportedThrough);
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, seaMove.SeaRegionTransportedThrough);
                }
                else if (seaMove.SeaRegionTransportedThrough == MapInfo.RegionID.AtlanticOcean)
                {
                    this.enemyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Germany, seaMove.SeaRegionTransportedThrough);
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, seaMove.SeaRegionTransportedThrough);
                    this.friendlyFleetPoints.AddRange(gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, seaMove.SeaRegionTransportedThrough));
                }
                else if (seaMove.SeaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
                {
                    this.enemyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.Italy, seaMove.SeaRegionTransportedThrough);
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain, seaMove.SeaRegionTransportedThrough);
                    this.friendlyFleetPoints.AddRange(gameInfoProvider.GetFleetPointList(MapInfo.CountryID.France, seaMove.SeaRegionTransportedThrough));
                }
                else
                {
                    // For an Allied move through any other sea region, there are no opposing
                    // fleets and only Soviet fleets are listed for the moving side.
                    this.enemyFleetPoints = new System.Collections.Generic.List<FleetPoint>();
                    this.friendlyFleetPoints = gameInfoProvider.GetFleetPointList(MapInfo.CountryID.USSR, seaMove.SeaRegionTransportedThrough);
                }
            }

            // Order matters: item i of each list view is drawn from element i of the matching
            // field list, so items must be added in list order and never sorted.
            this.piecesBeingTransported = seaMove.GetListOfPiecesBeingTransported();

            // Tiles are twice the size of a fleet or block, so each piece drawn at the tile centre
            // has a margin around it.
            this.listViewEnemyFleets.View = View.Tile;
            this.listViewEnemyFleets.TileSize = new Size(PlayingPieceGraphics.GetFleetSize().Width * 2, PlayingPieceGraphics.GetFleetSize().Height * 2);
            this.listViewFriendlyFleets.View = View.Tile;
            this.listViewFriendlyFleets.TileSize = new Size(PlayingPieceGraphics.GetFleetSize().Width * 2, PlayingPieceGraphics.GetFleetSize().Height * 2);
            this.listViewEnemyPiecesEnRoute.View = View.Tile;
            this.listViewEnemyPiecesEnRoute.TileSize = new Size(PlayingPieceGraphics.GetBlockSize().Width * 2, PlayingPieceGraphics.GetBlockSize().Height * 2);

            foreach (PlayingPiece piece in this.piecesBeingTransported)
            {
                // The description becomes the item text; the pieces handler never draws it, while
                // the fleet handlers draw it along the bottom of the tile.
                this.listViewEnemyPiecesEnRoute.Items.Add(piece.GetDescription());
            }
            foreach (FleetPoint enemyFleet in this.enemyFleetPoints)
            {
                this.listViewEnemyFleets.Items.Add(enemyFleet.GetDescription());
            }
            foreach (FleetPoint friendlyFleet in this.friendlyFleetPoints)
            {
                this.listViewFriendlyFleets.Items.Add(friendlyFleet.GetDescription());
            }
        }

        private void listViewEnemyPiecesEnRoute_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Only blocks and ground support units are painted, both centred on the tile; any
            // other piece type leaves the tile with just the focus rectangle.
            if (piecesBeingTransported[e.ItemIndex] is Block)
                PlayingPieceGraphics.PaintBlock(e.Graphics, (Block)piecesBeingTransported[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2), 1, true);
            else if (piecesBeingTransported[e.ItemIndex] is GroundSupportUnit)
                PlayingPieceGraphics.PaintGSU(e.Graphics, (GroundSupportUnit)piecesBeingTransported[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2));
            e.DrawFocusRectangle();
        }

        private void listViewFriendlyFleets_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The text is drawn first, centred on the bottom edge, and then the fleet is painted
            // over the tile centre.
            e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
            PlayingPieceGraphics.PaintPlayingPiece(e.Graphics, friendlyFleetPoints[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2));

            e.DrawFocusRectangle();
        }

        private void listViewEnemyFleets_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
            PlayingPieceGraphics.PaintPlayingPiece(e.Graphics, enemyFleetPoints[e.ItemIndex], new Point(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2));

            e.DrawFocusRectangle();
        }

        private void interceptButton_Click(object sender, EventArgs e)
        {
            // Yes tells the caller to intercept; Close then ends the dialog.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void notIntercept_Click(object sender, EventArgs e)
        {
            // No tells the caller the transport passes unchallenged.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        private void eyeButton_Click(object sender, EventArgs e)
        {
            // No Close is needed when the dialog is shown modally: setting DialogResult to Cancel
            // hides the form and returns Cancel to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
