/*
 * Shows one naval combat in a sea region: each side's fleet points, how many ships fire hitting on
 * 6 or on 5–6, and the hits each side scored. The three-argument constructor runs the combat. It
 * gathers each side's fleet points from the game-state provider, rolls dice in ResolveNavalCombat,
 * and writes fleet and French losses onto the sea move. On OK it may then ask the moving player to
 * pick transported pieces to lose, which are added to the move. The other constructor only
 * displays a combat already resolved, from hit counts and lost pieces passed in. The reporting
 * flag, set by each constructor, switches OK and drawing between these two modes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace EuropeEngulfed.NET
{
  /// <summary>
  /// Built with one of two constructors; the fleet lists must be filled before the owner-drawn list
  /// views paint, since the DrawItem handlers index them directly.
  /// </summary>
  internal class NavalCombatDialog : Form
  {

    /// <summary>
    /// True when the form only displays given results; false when it resolved the combat itself and
    /// may still collect piece losses from the player.
    /// </summary>
    private bool reporting = false;
    private IGameStateInfoProvider   gameStateProvider;
	/// <summary>
	/// Set only by the resolving constructor; its loss counts are written by ResolveNavalCombat and
	/// read again in okButton_Click, and its lost pieces are added there.
	/// </summary>
	private SeaMoveOperationalMove   seaMoveToDoNavalCombatFor = null;
    /// <summary>
    /// Index i here is item i in friendlyFleetListView, because items are added in list order;
    /// friendlyFleetListView_DrawItem relies on this to find the piece to paint.
    /// </summary>
    private List<FleetPoint>         friendlyFleetPoints = null;
    /// <summary>
    /// Index-aligned with enemyFleetListView items in the same way; EnemyFleetListView_DrawItem
    /// reads it by ItemIndex.
    /// </summary>
    private List<FleetPoint>         enemyFleetPoints    = null;
    /// <summary>
    /// Index-aligned with piecesLostListView items, so a selected item's Index picks the piece
    /// lost.
    /// </summary>
    private List<PlayingPiece>       playingPiecesBeingTransported = null;
    /// <summary>
    /// Filled only by ResolveNavalCombat; the reporting constructor's parameters of the same names
    /// go straight to the labels and leave these fields at zero.
    /// </summary>
    private int                      numFriendlyHitsOn6  = 0;
    private int                      numFriendlyHitsOn56 = 0;
    private int                      numEnemyHitsOn6     = 0;
    private int                      numEnemyHitsOn56    = 0;
    /// <summary>
    /// Marker drawn centred over each selected item in piecesLostListView.
    /// </summary>
    private Bitmap                   targetImage         = null;
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label navalCombatDialogTitleLabel;
    private System.Windows.Forms.ListView friendlyFleetListView;
    private System.Windows.Forms.PictureBox numFriendlyHitsOn6PictureBox;
    private System.Windows.Forms.PictureBox numFriendlyHitsOn56PictureBox;
    private System.Windows.Forms.Label numFriendlyHitsOn6Label;
    private System.Windows.Forms.Label numFriendlyHitsOn56Label;
    private System.Windows.Forms.PictureBox FiveSidedDicePictureBox;
    private System.Windows.Forms.PictureBox SixSidedDiceFor5PictureBox;
    private System.Windows.Forms.PictureBox SixSidedDicePictureBox;
    private System.Windows.Forms.Label numFriendlyShipsFiringOn6Label;
    private System.Windows.Forms.Label numFriendlyShipsFiringOn56Label;
    private System.Windows.Forms.Label x1;
    private System.Windows.Forms.Label x2;
    private System.Windows.Forms.PictureBox barrierPictureBox;
    private System.Windows.Forms.Label x4;
    private System.Windows.Forms.Label x3;
    private System.Windows.Forms.Label numEnemyShipsFiringOn56Label;
    private System.Windows.Forms.Label numEnemyShipsFiringOn6Label;
    private System.Windows.Forms.PictureBox EnemySixSidedDicePictureBox;
    private System.Windows.Forms.PictureBox EnemySixSidedDiceFor5PictureBox;
    private System.Windows.Forms.PictureBox EnemyFiveSidedDicePictureBox;
    private System.Windows.Forms.Label numEnemyHitsOn56Label;
    private System.Windows.Forms.Label numEnemyHitsOn6Label;
    private System.Windows.Forms.PictureBox numEnemyHitsOn56PictureBox;
    private System.Windows.Forms.PictureBox numEnemyHitsOn6PictureBox;
    private System.Windows.Forms.ListView enemyFleetListView;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.ListView piecesLostListView;
    private System.Windows.Forms.Label piecesToLoseLabel;
    private System.Windows.Forms.Label infoLabel;

    /// <summary>
    /// Display-only mode: selects fleets from the region and the player being reported to, shows
    /// the given hit counts, and marks which transported pieces were lost.
    /// </summary>
    public NavalCombatDialog(IGameStateInfoProvider gameStateProvider, GameController.playerType playerReportedTo,MapInfo.RegionID regionID,
      int numFriendlyHitsOn6,int numFriendlyHitsOn56,int numEnemyHitsOn6,int numEnemyHitsOn56, List<PlayingPiece> piecesTransported,List<PlayingPiece> piecesLost)
    {
       Assembly executingAssembly = Assembly.GetExecutingAssembly();

       InitializeComponent();

       // The bitmap comes from an embedded resource; white becomes transparent so only the marker
       // shows over a piece, and the stream is disposed once Image.FromStream has built the
       // bitmap.
       Stream imageStream = executingAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Target.bmp");
       this.targetImage   = (Bitmap)System.Drawing.Image.FromStream(imageStream);
       this.targetImage.MakeTransparent(Color.White);
       imageStream.Dispose();

       this.gameStateProvider = gameStateProvider;

       // Set before anything is drawn so piecesLostListView_DrawItem takes the reporting branch.
       reporting = true;
       // Sides are chosen from the viewpoint of the moving player, the opposite of
       // playerReportedTo: when reporting to Axis, the Allied fleets are friendly and the Axis
       // fleets are the enemy.
       if (playerReportedTo == GameController.playerType.AxisPlayer)
       {
         if (regionID == MapInfo.RegionID.BalticSea)
         {
			enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,regionID);
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.USSR    ,regionID);
         }
         else if (regionID == MapInfo.RegionID.AtlanticOcean)
         {
            enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,regionID);
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,regionID);
            // Great Britain and France form one side; France's fleet points are appended after
            // Britain's, and this order is what the list view shows.
            friendlyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,regionID));
         }
         else if (regionID == MapInfo.RegionID.MediteraneanSea)
         {
            enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Italy,regionID);
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,regionID);
            friendlyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,regionID));
         }
		 else
		 {
            // Any other region has no Axis fleet here, so the enemy list is empty and every
            // friendly ship counts in the equal-or-larger branches below.
            enemyFleetPoints    = new List<FleetPoint>();
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.USSR,regionID);
		 }
       }
       else
       {
         if (regionID == MapInfo.RegionID.BalticSea)
         {
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,regionID);
            enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.USSR    ,regionID);
         }
         else if (regionID == MapInfo.RegionID.AtlanticOcean)
         {
            friendlyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,regionID);
            enemyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,regionID);
            enemyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,regionID));
         }
         else if (regionID == MapInfo.RegionID.MediteraneanSea)
         {
            friendlyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Italy,regionID);
            enemyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,regionID);
            enemyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,regionID));
         }
       }

       // Enum.GetName gives the member name as written, so the title reads for example "Naval
       // Combat In BalticSea".
       this.navalCombatDialogTitleLabel.Text = "Naval Combat In " + Enum.GetName(typeof(MapInfo.RegionID),regionID);

       this.enemyFleetListView.View = View.Tile;
       // Tiles are twice the piece size in each direction, leaving room for the caption drawn at
       // the bottom and the piece centred above it.
       this.enemyFleetListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetFleetSize().Width*2,PlayingPieceGraphics.GetFleetSize().Height*2);
       this.friendlyFleetListView.View = View.Tile;
       this.friendlyFleetListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetFleetSize().Width*2,PlayingPieceGraphics.GetFleetSize().Height*2);
       this.piecesLostListView.View = View.Tile;
       this.piecesLostListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetBlockSize().Width*2,PlayingPieceGraphics.GetBlockSize().Height*2);
       foreach (FleetPoint fp in enemyFleetPoints)
       {
          this.enemyFleetListView.Items.Add(fp.GetDescription());
       }
       foreach (FleetPoint fp in friendlyFleetPoints)
       {
          this.friendlyFleetListView.Items.Add(fp.GetDescription());
       }
   
       // The losses panel is shown only when something was transported; otherwise the form keeps
       // its designer size.
       if (piecesTransported.Count > 0)
       {
         playingPiecesBeingTransported = piecesTransported;
         this.piecesLostListView.Visible = true;
         // Height 690 makes room for piecesLostListView, and OK moves up to 510 so it sits above
         // the list.
         this.Size = new System.Drawing.Size(this.Width,690);
         this.okButton.Location = new System.Drawing.Point(okButton.Location.X,510);
         // A working copy of the lost pieces; each transported piece is compared with it by
         // Equals.
         List<PlayingPiece> remainingPiecesLost = new List<PlayingPiece>(piecesLost);
         foreach (PlayingPiece p in piecesTransported)
         {
            this.piecesLostListView.Items.Add(p.GetDescription());
            foreach (PlayingPiece pTemp in remainingPiecesLost)
            {
              if (pTemp.Equals(p))
              {
                // The item just added is the last one, so marking it Selected makes
                // piecesLostListView_DrawItem draw the target over that lost piece.
                this.piecesLostListView.Items[this.piecesLostListView.Items.Count-1].Selected = true;
			    break;
              }
            }
         }
       }

       // Same split as ResolveNavalCombat, shown for display: matching numbers on each side fire
       // on 6 and the larger side's excess fires on 5–6. With 2 friendly and 5 enemy, friendly
       // shows 2 and 0, enemy 2 and 3.
       if (enemyFleetPoints.Count > friendlyFleetPoints.Count)
       {
          numFriendlyShipsFiringOn6Label.Text  = friendlyFleetPoints.Count.ToString();
          numFriendlyShipsFiringOn56Label.Text = "0";

          numEnemyShipsFiringOn6Label.Text   = friendlyFleetPoints.Count.ToString();
          numEnemyShipsFiringOn56Label.Text  = (enemyFleetPoints.Count - friendlyFleetPoints.Count).ToString();
       }
       else if (friendlyFleetPoints.Count > enemyFleetPoints.Count)
       {
          numFriendlyShipsFiringOn6Label.Text  = enemyFleetPoints.Count.ToString();
          numFriendlyShipsFiringOn56Label.Text = (friendlyFleetPoints.Count - enemyFleetPoints.Count).ToString();

          numEnemyShipsFiringOn6Label.Text   = enemyFleetPoints.Count.ToString();
          numEnemyShipsFiringOn56Label.Text  =  "0";
       }
       else
       {
          numFriendlyShipsFiringOn6Label.Text  = friendlyFleetPoints.Count.ToString();
          numFriendlyShipsFiringOn56Label.Text = "0";

          numEnemyShipsFiringOn6Label.Text   = enemyFleetPoints.Count.ToString();
          numEnemyShipsFiringOn56Label.Text  = "0";
       }

       this.numFriendlyHitsOn6Label.Text  = numFriendlyHitsOn6.ToString();
       this.numFriendlyHitsOn56Label.Text = numFriendlyHitsOn56.ToString();  
       this.numEnemyHitsOn6Label.Text     = numEnemyHitsOn6.ToString();
       this.numEnemyHitsOn56Label.Text    = numEnemyHitsOn56.ToString();  
    }
     
      
    /// <summary>
    /// Resolving mode: fleets come from the sea region the move passes through, with the moving
    /// player as friendly, and the combat is rolled at once using the caller's Random.
    /// </summary>
    public NavalCombatDialog(IGameStateInfoProvider gameStateProvider,SeaMoveOperationalMove seaMoveToDoNavalCombatFor, Random random)
    {
       Assembly executingAssembly = Assembly.GetExecutingAssembly();

       InitializeComponent();

       Stream imageStream = executingAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.Target.bmp");
       this.targetImage   = (Bitmap)System.Drawing.Image.FromStream(imageStream);
       this.targetImage.MakeTransparent(Color.White);
       imageStream.Dispose();

       this.seaMoveToDoNavalCombatFor = seaMoveToDoNavalCombatFor;
       this.gameStateProvider              = gameStateProvider;

       // Keeps OK in the mode that can ask for transported pieces to lose.
       reporting = false;
       // Friendly is always the moving player's side here, so Axis moves set Germany or Italy as
       // friendly.
       if (seaMoveToDoNavalCombatFor.Player == GameController.playerType.AxisPlayer)
       {
         if (seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough == MapInfo.RegionID.BalticSea)
         {
            friendlyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            enemyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.USSR,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
         }
         else if (seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough == MapInfo.RegionID.AtlanticOcean)
         {
            friendlyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            enemyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            enemyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough));
         }
         else if (seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
         {
            friendlyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Italy,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            enemyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            enemyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough));
         }
       }
       else
       {
         if (seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough == MapInfo.RegionID.BalticSea)
         {
            enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.USSR    ,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
         }
         else if (seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough == MapInfo.RegionID.AtlanticOcean)
         {
            enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Germany,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            friendlyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough));
         }
         else if (seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
         {
            enemyFleetPoints    = gameStateProvider.GetFleetPointList(MapInfo.CountryID.Italy,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.GreatBritain,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
            friendlyFleetPoints.AddRange(gameStateProvider.GetFleetPointList(MapInfo.CountryID.France,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough));
         }
		 else
		 {
            enemyFleetPoints    = new List<FleetPoint>();
            friendlyFleetPoints = gameStateProvider.GetFleetPointList(MapInfo.CountryID.USSR,seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);
		 }
       }

       this.navalCombatDialogTitleLabel.Text = "Naval Combat In " + Enum.GetName(typeof(MapInfo.RegionID),seaMoveToDoNavalCombatFor.SeaRegionTransportedThrough);

       this.enemyFleetListView.View = View.Tile;
       this.enemyFleetListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetFleetSize().Width*2,PlayingPieceGraphics.GetFleetSize().Height*2);
       this.friendlyFleetListView.View = View.Tile;
       this.friendlyFleetListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetFleetSize().Width*2,PlayingPieceGraphics.GetFleetSize().Height*2);
       this.piecesLostListView.View = View.Tile;
       this.piecesLostListView.TileSize = new System.Drawing.Size(PlayingPieceGraphics.GetBlockSize().Width*2,PlayingPieceGraphics.GetBlockSize().Height*2);
       foreach (FleetPoint fp in enemyFleetPoints)
       {
          this.enemyFleetListView.Items.Add(fp.GetDescription());
       }
       foreach (FleetPoint fp in friendlyFleetPoints)
       {
          this.friendlyFleetListView.Items.Add(fp.GetDescription());
       }
   
       // All transported pieces are listed now, but the list stays hidden until okButton_Click
       // decides losses are needed.
       playingPiecesBeingTransported = seaMoveToDoNavalCombatFor.GetListOfPiecesBeingTransported();
       foreach (PlayingPiece p in playingPiecesBeingTransported)
       {
          this.piecesLostListView.Items.Add(p.GetDescription());
       }

       // These labels show the firing split before dice are rolled; ResolveNavalCombat repeats the
       // same branches for the actual rolls.
       if (enemyFleetPoints.Count > friendlyFleetPoints.Count)
       {
          numFriendlyShipsFiringOn6Label.Text  = friendlyFleetPoints.Count.ToString();
          numFriendlyShipsFiringOn56Label.Text = "0";

          numEnemyShipsFiringOn6Label.Text   = friendlyFleetPoints.Count.ToString();
          numEnemyShipsFiringOn56Label.Text  = (enemyFleetPoints.Count - friendlyFleetPoints.Count).ToString();
       }
       else if (friendlyFleetPoints.Count > enemyFleetPoints.Count)
       {
          numFriendlyShipsFiringOn6Label.Text  = enemyFleetPoints.Count.ToString();
          numFriendlyShipsFiringOn56Label.Text = (friendlyFleetPoints.Count - enemyFleetPoints.Count).ToString();

          numEnemyShipsFiringOn6Label.Text   = enemyFleetPoints.Count.ToString();
          numEnemyShipsFiringOn56Label.Text  =  "0";
       }
       else
       {
          numFriendlyShipsFiringOn6Label.Text  = friendlyFleetPoints.Count.ToString();
          numFriendlyShipsFiringOn56Label.Text = "0";

          numEnemyShipsFiringOn6Label.Text   = enemyFleetPoints.Count.ToString();
          numEnemyShipsFiringOn56Label.Text  = "0";
       }

       // Do the naval combat in the game engine, and display results.
       ResolveNavalCombat(seaMoveToDoNavalCombatFor,random);
    }

    /// <summary>
    /// Draws the caption at the bottom of the tile, then the fleet piece centred in its bounds,
    /// then the focus rectangle on top.
    /// </summary>
    private void friendlyFleetListView_DrawItem(object sender, DrawListViewItemEventArgs e)
    {
       e.DrawText(TextFormatFlags.Bottom|TextFormatFlags.HorizontalCenter);
       PlayingPieceGraphics.PaintPlayingPiece(e.Graphics,friendlyFleetPoints[e.ItemIndex],new Point(e.Bounds.Left + e.Bounds.Width/2, e.Bounds.Top + e.Bounds.Height/2));
       e.DrawFocusRectangle();
    }

    /// <summary>
    /// Same layout as the friendly handler, reading enemyFleetPoints by the item's index.
    /// </summary>
    private void EnemyFleetListView_DrawItem(object sender, DrawListViewItemEventArgs e)
    {
       e.DrawText(TextFormatFlags.Bottom|TextFormatFlags.HorizontalCenter);
       PlayingPieceGraphics.PaintPlayingPiece(e.Graphics,enemyFleetPoints[e.ItemIndex],new Point(e.Bounds.Left + e.Bounds.Width/2, e.Bounds.Top + e.Bounds.Height/2));
       e.DrawFocusRectangle();
    }

    /// <summary>
    /// Hits scored by friendly dice that needed a 6; nonzero only after ResolveNavalCombat ran.
    /// </summary>
    public int NumFriendlyHitsOn6  { get { return numFriendlyHitsOn6;  } }
    public int NumFriendlyHitsOn56 { get { return numFriendlyHitsOn56; } }
    public int NumEnemyHitsOn6     { get { return numEnemyHitsOn6;     } }
    public int NumEnemyHitsOn56    { get { return numEnemyHitsOn56;    } }

    /// <summary>
    /// Rolls one six-sided die per firing ship and stores capped losses on the move. Example: 5
    /// friendly and 3 enemy ships give friendly 3 dice hitting on 6 and 2 hitting on 5 or 6; enemy
    /// 3 dice hitting on 6 and none on 5 or 6.
    /// </summary>
    private void ResolveNavalCombat(SeaMoveOperationalMove seaMoveToDoNavalCombatFor,Random r)
	{
	  int friendlyFiringSixes = 0;
	  int friendlyFiringFives = 0;

	  int enemyFiringSixes    = 0;
	  int enemyFiringFives    = 0;

	  // The smaller count sets how many ships on each side fire at 6; only the larger side's
	  // surplus gets the better 5–6 chance. Equal sides, including both empty, fire all sixes.
	  if (enemyFleetPoints.Count > friendlyFleetPoints.Count)
	  {
          friendlyFiringSixes     = friendlyFleetPoints.Count;
          friendlyFiringFives     = 0;            
                                                  
          enemyFiringSixes        = friendlyFleetPoints.Count;
          enemyFiringFives        = enemyFleetPoints.Count - friendlyFleetPoints.Count;
	  }
	  else
	  {
	    if (friendlyFleetPoints.Count > enemyFleetPoints.Count)
	    {
          friendlyFiringSixes     = enemyFleetPoints.Count;
          friendlyFiringFives     = friendlyFleetPoints.Count - enemyFleetPoints.Count;            
                                                  
          enemyFiringSixes        = enemyFleetPoints.Count;
          enemyFiringFives        = 0;
	    }
        else // Same size, all fire sixes;
        {
           friendlyFiringSixes     = friendlyFleetPoints.Count;
           friendlyFiringFives     = 0;            
                                                   
           enemyFiringSixes        = enemyFleetPoints.Count;
           enemyFiringFives        = 0;
        }
	  }

      for (int i=0;i<friendlyFiringSixes;i++)
      {
        // Next(6) returns 0 to 5, so adding 1 gives a die face from 1 to 6.
        uint dieRoll = (uint)(r.Next(6) + 1);
        if (dieRoll == 6)
          numFriendlyHitsOn6++;
      }
      for (int i=0;i<friendlyFiringFives;i++)
      {
        uint dieRoll = (uint)(r.Next(6) + 1);
        // A 5 or a 6 hits, so each of these dice hits with chance 2 in 6 rather than 1 in 6.
        if ((dieRoll == 6) || (dieRoll == 5))
           numFriendlyHitsOn56++;
      }
      for (int i=0;i<enemyFiringSixes;i++)
      {
        uint dieRoll = (uint)(r.Next(6) + 1);
        if (dieRoll == 6)
          numEnemyHitsOn6++;
      }
      for (int i=0;i<enemyFiringFives;i++)
      {
        uint dieRoll = (uint)(r.Next(6) + 1);
        if ((dieRoll == 6) || (dieRoll == 5))
           numEnemyHitsOn56++;
      }

	  // Enemy hits become friendly losses, capped at the number of friendly ships; for example 4
	  // hits against 3 ships record 3 losses.
	  seaMoveToDoNavalCombatFor.FriendlyFleetLosses   = numEnemyHitsOn6+numEnemyHitsOn56;

	  if (seaMoveToDoNavalCombatFor.FriendlyFleetLosses > friendlyFleetPoints.Count)
         seaMoveToDoNavalCombatFor.FriendlyFleetLosses = friendlyFleetPoints.Count;

      seaMoveToDoNavalCombatFor.EnemyFleetLosses = numFriendlyHitsOn6+numFriendlyHitsOn56;

	  if (seaMoveToDoNavalCombatFor.EnemyFleetLosses > enemyFleetPoints.Count)
         seaMoveToDoNavalCombatFor.EnemyFleetLosses = enemyFleetPoints.Count;

	  // French ships are on the Allied side, which is the enemy for an Axis move and friendly
	  // otherwise. French losses are the lesser of French ships engaged and that side's losses;
	  // for example 2 French ships and 3 losses give 2.
	  if (seaMoveToDoNavalCombatFor.Player == GameController.playerType.AxisPlayer)
	  {
		int numFrenchShipsEngaged = 0;
        foreach (FleetPoint f in enemyFleetPoints)
        {
          if (f.CountryOwner == MapInfo.CountryID.France)
             numFrenchShipsEngaged++;
        }
        seaMoveToDoNavalCombatFor.FrenchFleetLosses = Math.Min(numFrenchShipsEngaged,seaMoveToDoNavalCombatFor.EnemyFleetLosses);
	  }
	  else
	  {
		int numFrenchShipsEngaged = 0;
        foreach (FleetPoint f in friendlyFleetPoints)
        {
          if (f.CountryOwner == MapInfo.CountryID.France)
             numFrenchShipsEngaged++;
        }
        seaMoveToDoNavalCombatFor.FrenchFleetLosses = Math.Min(numFrenchShipsEngaged,seaMoveToDoNavalCombatFor.FriendlyFleetLosses);
	  }
	
      // Replaces the designer's placeholder text with the rolled hit counts.
      this.numFriendlyHitsOn6Label.Text  = numFriendlyHitsOn6.ToString();
      this.numFriendlyHitsOn56Label.Text = numFriendlyHitsOn56.ToString();  
      this.numEnemyHitsOn6Label.Text     = numEnemyHitsOn6.ToString();
      this.numEnemyHitsOn56Label.Text    = numEnemyHitsOn56.ToString();  
	}	

    /// <summary>
    /// In reporting mode OK just closes. Otherwise the first click closes if the surviving friendly
    /// ships can carry every transported piece; if not, it opens the selection panel. A later click
    /// accepts only the exact number of selected pieces.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      if (!reporting)
      {
		  // Need to make sure the piecesLostListView is large enough to select all remainingLosses
		  if (!piecesLostListView.Visible)
		  {
             // Each surviving friendly fleet point carries one transported piece; losses are
             // needed only when survivors number fewer than the pieces.
             if ((friendlyFleetPoints.Count - seaMoveToDoNavalCombatFor.FriendlyFleetLosses) < playingPiecesBeingTransported.Count)
			 {
                 this.piecesLostListView.Visible = true;
                 this.Size = new System.Drawing.Size(this.Width,690);
                 this.okButton.Location = new System.Drawing.Point(okButton.Location.X,510);
                 this.piecesToLoseLabel.Location = new System.Drawing.Point(piecesToLoseLabel.Location.X,515);
                 // Pieces to lose equal transported minus survivors: 4 friendly ships, 3 lost, 3
                 // pieces transported leaves 1 survivor, so the label asks for 2.
                 this.piecesToLoseLabel.Text = "Select " + (playingPiecesBeingTransported.Count - (friendlyFleetPoints.Count - seaMoveToDoNavalCombatFor.FriendlyFleetLosses)).ToString() + " units to lose";
                 this.piecesToLoseLabel.Visible = true;
                 this.infoLabel.Location = new System.Drawing.Point(piecesToLoseLabel.Location.X,500);
                 this.infoLabel.Visible = true;
			 }
			 else
            	this.Close();
		  }
		  else
		  {
		    // The selection must match the required count exactly; too few or too many shows a
		    // message and leaves the form open.
		    if (this.piecesLostListView.SelectedItems.Count != (playingPiecesBeingTransported.Count - (friendlyFleetPoints.Count - seaMoveToDoNavalCombatFor.FriendlyFleetLosses)))
		       MessageBox.Show("You must select " + (playingPiecesBeingTransported.Count - (friendlyFleetPoints.Count - seaMoveToDoNavalCombatFor.FriendlyFleetLosses)).ToString() + " units to lose");
            else
			{
               foreach (ListViewItem item in piecesLostListView.SelectedItems)
			   {
                  // Item indices match playingPiecesBeingTransported positions, so each selected
                  // item maps straight to the piece lost.
                  seaMoveToDoNavalCombatFor.AddPieceLost(playingPiecesBeingTransported[item.Index]);
			   }
               this.Close();
			}
		  }		 
      }
      else
      {
         this.Close();
      }
    }

    /// <summary>
    /// Draws the caption, then the piece; in reporting mode blocks are drawn through PaintBlock
    /// with extra arguments. Any selected item then gets the target image centred over it to mark
    /// it lost.
    /// </summary>
    private void piecesLostListView_DrawItem(object sender, DrawListViewItemEventArgs e)
    {
       e.DrawText(TextFormatFlags.Bottom|TextFormatFlags.HorizontalCenter);
       if (!reporting)
          PlayingPieceGraphics.PaintPlayingPiece(e.Graphics,playingPiecesBeingTransported[e.ItemIndex],new Point(e.Bounds.Left + e.Bounds.Width/2, e.Bounds.Top + e.Bounds.Height/2));
       else
       {
          if (playingPiecesBeingTransported[e.ItemIndex] is Block)
		  {
             PlayingPieceGraphics.PaintBlock(e.Graphics,(Block)playingPiecesBeingTransported[e.ItemIndex],new Point(e.Bounds.Left + e.Bounds.Width/2, e.Bounds.Top + e.Bounds.Height/2),1,true);
		  }
		  else
             PlayingPieceGraphics.PaintPlayingPiece(e.Graphics,playingPiecesBeingTransported[e.ItemIndex],new Point(e.Bounds.Left + e.Bounds.Width/2, e.Bounds.Top + e.Bounds.Height/2));
       }
 
       if (((reporting) && (e.Item.Selected)) || ((!reporting) && (e.Item.Selected)))
       {
  		 // Centering subtracts half the image size from the tile's centre point.
  		 e.Graphics.DrawImage(targetImage,new Point(e.Bounds.X+(e.Bounds.Width/2)-(targetImage.Width/2),e.Bounds.Y+(e.Bounds.Height/2)-(targetImage.Height/2)));
       }
    }

	/// <summary>
	/// Disposes the container when one was created; base.Dispose then releases the form and its
	/// controls.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
	  if( disposing && (components != null) )
	  {
	    components.Dispose();
	  }
	  base.Dispose( disposing );
	}

	/// <summary>
	/// Creates and places every control, sets the placeholder texts that the constructors replace,
	/// and wires the three DrawItem handlers and the OK click.
	/// </summary>
	private void InitializeComponent()
	{
			this.navalCombatDialogTitleLabel = new System.Windows.Forms.Label();
			this.friendlyFleetListView = new System.Windows.Forms.ListView();
			this.numFriendlyHitsOn6PictureBox = new System.Windows.Forms.PictureBox();
			this.numFriendlyHitsOn56PictureBox = new System.Windows.Forms.PictureBox();
			this.numFriendlyHitsOn6Label = new System.Windows.Forms.Label();
			this.numFriendlyHitsOn56Label = new System.Windows.Forms.Label();
			this.FiveSidedDicePictureBox = new System.Windows.Forms.PictureBox();
			this.SixSidedDiceFor5PictureBox = new System.Windows.Forms.PictureBox();
			this.SixSidedDicePictureBox = new System.Windows.Forms.PictureBox();
			this.numFriendlyShipsFiringOn6Label = new System.Windows.Forms.Label();
			this.numFriendlyShipsFiringOn56Label = new System.Windows.Forms.Label();
			this.x1 = new System.Windows.Forms.Label();
			this.x2 = new System.Windows.Forms.Label();
			this.barrierPictureBox = new System.Windows.Forms.PictureBox();
			this.x4 = new System.Windows.Forms.Label();
			this.x3 = new System.Windows.Forms.Label();
			this.numEnemyShipsFiringOn56Label = new System.Windows.Forms.Label();
			this.numEnemyShipsFiringOn6Label = new System.Windows.Forms.Label();
			this.EnemySixSidedDicePictureBox = new System.Windows.Forms.PictureBox();
			this.EnemySixSidedDiceFor5PictureBox = new System.Windows.Forms.PictureBox();
			this.EnemyFiveSidedDicePictureBox = new System.Windows.Forms.PictureBox();
			this.numEnemyHitsOn56Label = new System.Windows.Forms.Label();
			this.numEnemyHitsOn6Label = new System.Windows.Forms.Label();
			this.numEnemyHitsOn56PictureBox = new System.Windows.Forms.PictureBox();
			this.numEnemyHitsOn6PictureBox = new System.Windows.Forms.PictureBox();
			this.enemyFleetListView = new System.Windows.Forms.ListView();
			this.okButton = new System.Windows.Forms.Button();
			this.piecesLostListView = new System.Windows.Forms.ListView();
			this.piecesToLoseLabel = new System.Windows.Forms.Label();
			this.infoLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numFriendlyHitsOn6PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFriendlyHitsOn56PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FiveSidedDicePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SixSidedDiceFor5PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SixSidedDicePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barrierPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EnemySixSidedDicePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EnemySixSidedDiceFor5PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EnemyFiveSidedDicePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnemyHitsOn56PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnemyHitsOn6PictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// navalCombatDialogTitleLabel
			// 
			this.navalCombatDialogTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			 | System.Windows.Forms.AnchorStyles.Right)));
			this.navalCombatDialogTitleLabel.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navalCombatDialogTitleLabel.Location = new System.Drawing.Point(0, 0);
			this.navalCombatDialogTitleLabel.Name = "navalCombatDialogTitleLabel";
			this.navalCombatDialogTitleLabel.Size = new System.Drawing.Size(698, 28);
			this.navalCombatDialogTitleLabel.TabIndex = 10;
			this.navalCombatDialogTitleLabel.Text = "Naval Combat";
			this.navalCombatDialogTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// friendlyFleetListView
			// 
			this.friendlyFleetListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.friendlyFleetListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.friendlyFleetListView.Location = new System.Drawing.Point(0, 36);
			this.friendlyFleetListView.Name = "friendlyFleetListView";
			this.friendlyFleetListView.OwnerDraw = true;
			this.friendlyFleetListView.Size = new System.Drawing.Size(697, 106);
			this.friendlyFleetListView.TabIndex = 11;
			this.friendlyFleetListView.UseCompatibleStateImageBehavior = false;
			this.friendlyFleetListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.friendlyFleetListView_DrawItem);
			// 
			// numFriendlyHitsOn6PictureBox
			// 
			this.numFriendlyHitsOn6PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numFriendlyHitsOn6PictureBox.Location = new System.Drawing.Point(166, 188);
			this.numFriendlyHitsOn6PictureBox.Name = "numFriendlyHitsOn6PictureBox";
			this.numFriendlyHitsOn6PictureBox.Size = new System.Drawing.Size(60, 60);
			this.numFriendlyHitsOn6PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numFriendlyHitsOn6PictureBox.TabIndex = 19;
			this.numFriendlyHitsOn6PictureBox.TabStop = false;
			// 
			// numFriendlyHitsOn56PictureBox
			// 
			this.numFriendlyHitsOn56PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numFriendlyHitsOn56PictureBox.Location = new System.Drawing.Point(381, 188);
			this.numFriendlyHitsOn56PictureBox.Name = "numFriendlyHitsOn56PictureBox";
			this.numFriendlyHitsOn56PictureBox.Size = new System.Drawing.Size(60, 60);
			this.numFriendlyHitsOn56PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numFriendlyHitsOn56PictureBox.TabIndex = 20;
			this.numFriendlyHitsOn56PictureBox.TabStop = false;
			// 
			// numFriendlyHitsOn6Label
			// 
			this.numFriendlyHitsOn6Label.AutoSize = true;
			this.numFriendlyHitsOn6Label.BackColor = System.Drawing.Color.Yellow;
			this.numFriendlyHitsOn6Label.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numFriendlyHitsOn6Label.Location = new System.Drawing.Point(184, 206);
			this.numFriendlyHitsOn6Label.Name = "numFriendlyHitsOn6Label";
			this.numFriendlyHitsOn6Label.Size = new System.Drawing.Size(18, 19);
			this.numFriendlyHitsOn6Label.TabIndex = 21;
			this.numFriendlyHitsOn6Label.Text = "5";
			// 
			// numFriendlyHitsOn56Label
			// 
			this.numFriendlyHitsOn56Label.AutoSize = true;
			this.numFriendlyHitsOn56Label.BackColor = System.Drawing.Color.Yellow;
			this.numFriendlyHitsOn56Label.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numFriendlyHitsOn56Label.Location = new System.Drawing.Point(401, 206);
			this.numFriendlyHitsOn56Label.Name = "numFriendlyHitsOn56Label";
			this.numFriendlyHitsOn56Label.Size = new System.Drawing.Size(18, 19);
			this.numFriendlyHitsOn56Label.TabIndex = 22;
			this.numFriendlyHitsOn56Label.Text = "5";
			// 
			// FiveSidedDicePictureBox
			// 
			this.FiveSidedDicePictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources._5SidedDiceRed;
			this.FiveSidedDicePictureBox.Location = new System.Drawing.Point(381, 155);
			this.FiveSidedDicePictureBox.Name = "FiveSidedDicePictureBox";
			this.FiveSidedDicePictureBox.Size = new System.Drawing.Size(26, 27);
			this.FiveSidedDicePictureBox.TabIndex = 23;
			this.FiveSidedDicePictureBox.TabStop = false;
			// 
			// SixSidedDiceFor5PictureBox
			// 
			this.SixSidedDiceFor5PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources._6SidedDiceRed;
			this.SixSidedDiceFor5PictureBox.Location = new System.Drawing.Point(413, 155);
			this.SixSidedDiceFor5PictureBox.Name = "SixSidedDiceFor5PictureBox";
			this.SixSidedDiceFor5PictureBox.Size = new System.Drawing.Size(26, 27);
			this.SixSidedDiceFor5PictureBox.TabIndex = 24;
			this.SixSidedDiceFor5PictureBox.TabStop = false;
			// 
			// SixSidedDicePictureBox
			// 
			this.SixSidedDicePictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources._6SidedDiceRed;
			this.SixSidedDicePictureBox.Location = new System.Drawing.Point(176, 155);
			this.SixSidedDicePictureBox.Name = "SixSidedDicePictureBox";
			this.SixSidedDicePictureBox.Size = new System.Drawing.Size(26, 27);
			this.SixSidedDicePictureBox.TabIndex = 25;
			this.SixSidedDicePictureBox.TabStop = false;
			// 
			// numFriendlyShipsFiringOn6Label
			// 
			this.numFriendlyShipsFiringOn6Label.AutoSize = true;
			this.numFriendlyShipsFiringOn6Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numFriendlyShipsFiringOn6Label.Location = new System.Drawing.Point(105, 159);
			this.numFriendlyShipsFiringOn6Label.Name = "numFriendlyShipsFiringOn6Label";
			this.numFriendlyShipsFiringOn6Label.Size = new System.Drawing.Size(21, 23);
			this.numFriendlyShipsFiringOn6Label.TabIndex = 26;
			this.numFriendlyShipsFiringOn6Label.Text = "5";
			// 
			// numFriendlyShipsFiringOn56Label
			// 
			this.numFriendlyShipsFiringOn56Label.AutoSize = true;
			this.numFriendlyShipsFiringOn56Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numFriendlyShipsFiringOn56Label.Location = new System.Drawing.Point(329, 159);
			this.numFriendlyShipsFiringOn56Label.Name = "numFriendlyShipsFiringOn56Label";
			this.numFriendlyShipsFiringOn56Label.Size = new System.Drawing.Size(21, 23);
			this.numFriendlyShipsFiringOn56Label.TabIndex = 27;
			this.numFriendlyShipsFiringOn56Label.Text = "5";
			// 
			// x1
			// 
			this.x1.AutoSize = true;
			this.x1.Location = new System.Drawing.Point(134, 164);
			this.x1.Name = "x1";
			this.x1.Size = new System.Drawing.Size(14, 13);
			this.x1.TabIndex = 28;
			this.x1.Text = "X";
			// 
			// x2
			// 
			this.x2.AutoSize = true;
			this.x2.Location = new System.Drawing.Point(356, 164);
			this.x2.Name = "x2";
			this.x2.Size = new System.Drawing.Size(14, 13);
			this.x2.TabIndex = 29;
			this.x2.Text = "X";
			// 
			// barrierPictureBox
			// 
			this.barrierPictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.barrier;
			this.barrierPictureBox.Location = new System.Drawing.Point(-1, 256);
			this.barrierPictureBox.Name = "barrierPictureBox";
			this.barrierPictureBox.Size = new System.Drawing.Size(698, 20);
			this.barrierPictureBox.TabIndex = 30;
			this.barrierPictureBox.TabStop = false;
			// 
			// x4
			// 
			this.x4.AutoSize = true;
			this.x4.Location = new System.Drawing.Point(356, 308);
			this.x4.Name = "x4";
			this.x4.Size = new System.Drawing.Size(14, 13);
			this.x4.TabIndex = 42;
			this.x4.Text = "X";
			// 
			// x3
			// 
			this.x3.AutoSize = true;
			this.x3.Location = new System.Drawing.Point(134, 308);
			this.x3.Name = "x3";
			this.x3.Size = new System.Drawing.Size(14, 13);
			this.x3.TabIndex = 41;
			this.x3.Text = "X";
			// 
			// numEnemyShipsFiringOn56Label
			// 
			this.numEnemyShipsFiringOn56Label.AutoSize = true;
			this.numEnemyShipsFiringOn56Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numEnemyShipsFiringOn56Label.Location = new System.Drawing.Point(329, 303);
			this.numEnemyShipsFiringOn56Label.Name = "numEnemyShipsFiringOn56Label";
			this.numEnemyShipsFiringOn56Label.Size = new System.Drawing.Size(21, 23);
			this.numEnemyShipsFiringOn56Label.TabIndex = 40;
			this.numEnemyShipsFiringOn56Label.Text = "5";
			// 
			// numEnemyShipsFiringOn6Label
			// 
			this.numEnemyShipsFiringOn6Label.AutoSize = true;
			this.numEnemyShipsFiringOn6Label.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numEnemyShipsFiringOn6Label.Location = new System.Drawing.Point(105, 303);
			this.numEnemyShipsFiringOn6Label.Name = "numEnemyShipsFiringOn6Label";
			this.numEnemyShipsFiringOn6Label.Size = new System.Drawing.Size(21, 23);
			this.numEnemyShipsFiringOn6Label.TabIndex = 39;
			this.numEnemyShipsFiringOn6Label.Text = "5";
			// 
			// EnemySixSidedDicePictureBox
			// 
			this.EnemySixSidedDicePictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources._6SidedDiceRed;
			this.EnemySixSidedDicePictureBox.Location = new System.Drawing.Point(176, 299);
			this.EnemySixSidedDicePictureBox.Name = "EnemySixSidedDicePictureBox";
			this.EnemySixSidedDicePictureBox.Size = new System.Drawing.Size(26, 27);
			this.EnemySixSidedDicePictureBox.TabIndex = 38;
			this.EnemySixSidedDicePictureBox.TabStop = false;
			// 
			// EnemySixSidedDiceFor5PictureBox
			// 
			this.EnemySixSidedDiceFor5PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources._6SidedDiceRed;
			this.EnemySixSidedDiceFor5PictureBox.Location = new System.Drawing.Point(413, 299);
			this.EnemySixSidedDiceFor5PictureBox.Name = "EnemySixSidedDiceFor5PictureBox";
			this.EnemySixSidedDiceFor5PictureBox.Size = new System.Drawing.Size(26, 27);
			this.EnemySixSidedDiceFor5PictureBox.TabIndex = 37;
			this.EnemySixSidedDiceFor5PictureBox.TabStop = false;
			// 
			// EnemyFiveSidedDicePictureBox
			// 
			this.EnemyFiveSidedDicePictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources._5SidedDiceRed;
			this.EnemyFiveSidedDicePictureBox.Location = new System.Drawing.Point(381, 299);
			this.EnemyFiveSidedDicePictureBox.Name = "EnemyFiveSidedDicePictureBox";
			this.EnemyFiveSidedDicePictureBox.Size = new System.Drawing.Size(26, 27);
			this.EnemyFiveSidedDicePictureBox.TabIndex = 36;
			this.EnemyFiveSidedDicePictureBox.TabStop = false;
			// 
			// numEnemyHitsOn56Label
			// 
			this.numEnemyHitsOn56Label.AutoSize = true;
			this.numEnemyHitsOn56Label.BackColor = System.Drawing.Color.Yellow;
			this.numEnemyHitsOn56Label.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numEnemyHitsOn56Label.Location = new System.Drawing.Point(401, 350);
			this.numEnemyHitsOn56Label.Name = "numEnemyHitsOn56Label";
			this.numEnemyHitsOn56Label.Size = new System.Drawing.Size(18, 19);
			this.numEnemyHitsOn56Label.TabIndex = 35;
			this.numEnemyHitsOn56Label.Text = "5";
			// 
			// numEnemyHitsOn6Label
			// 
			this.numEnemyHitsOn6Label.AutoSize = true;
			this.numEnemyHitsOn6Label.BackColor = System.Drawing.Color.Yellow;
			this.numEnemyHitsOn6Label.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numEnemyHitsOn6Label.Location = new System.Drawing.Point(184, 350);
			this.numEnemyHitsOn6Label.Name = "numEnemyHitsOn6Label";
			this.numEnemyHitsOn6Label.Size = new System.Drawing.Size(18, 19);
			this.numEnemyHitsOn6Label.TabIndex = 34;
			this.numEnemyHitsOn6Label.Text = "5";
			// 
			// numEnemyHitsOn56PictureBox
			// 
			this.numEnemyHitsOn56PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numEnemyHitsOn56PictureBox.Location = new System.Drawing.Point(381, 332);
			this.numEnemyHitsOn56PictureBox.Name = "numEnemyHitsOn56PictureBox";
			this.numEnemyHitsOn56PictureBox.Size = new System.Drawing.Size(60, 60);
			this.numEnemyHitsOn56PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numEnemyHitsOn56PictureBox.TabIndex = 33;
			this.numEnemyHitsOn56PictureBox.TabStop = false;
			// 
			// numEnemyHitsOn6PictureBox
			// 
			this.numEnemyHitsOn6PictureBox.Image = global::EuropeEngulfed.NET.Properties.Resources.Hits;
			this.numEnemyHitsOn6PictureBox.Location = new System.Drawing.Point(166, 332);
			this.numEnemyHitsOn6PictureBox.Name = "numEnemyHitsOn6PictureBox";
			this.numEnemyHitsOn6PictureBox.Size = new System.Drawing.Size(60, 60);
			this.numEnemyHitsOn6PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.numEnemyHitsOn6PictureBox.TabIndex = 32;
			this.numEnemyHitsOn6PictureBox.TabStop = false;
			// 
			// enemyFleetListView
			// 
			this.enemyFleetListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.enemyFleetListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.enemyFleetListView.Location = new System.Drawing.Point(2, 398);
			this.enemyFleetListView.Name = "enemyFleetListView";
			this.enemyFleetListView.OwnerDraw = true;
			this.enemyFleetListView.Size = new System.Drawing.Size(697, 106);
			this.enemyFleetListView.TabIndex = 31;
			this.enemyFleetListView.UseCompatibleStateImageBehavior = false;
			this.enemyFleetListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.EnemyFleetListView_DrawItem);
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.okButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton.Location = new System.Drawing.Point(310, 511);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 25);
			this.okButton.TabIndex = 43;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// piecesLostListView
			// 
			this.piecesLostListView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.piecesLostListView.Location = new System.Drawing.Point(-1, 547);
			this.piecesLostListView.Name = "piecesLostListView";
			this.piecesLostListView.OwnerDraw = true;
			this.piecesLostListView.Size = new System.Drawing.Size(697, 106);
			this.piecesLostListView.TabIndex = 44;
			this.piecesLostListView.UseCompatibleStateImageBehavior = false;
			this.piecesLostListView.Visible = false;
			this.piecesLostListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.piecesLostListView_DrawItem);
			// 
			// piecesToLoseLabel
			// 
			this.piecesToLoseLabel.AutoSize = true;
			this.piecesToLoseLabel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.piecesToLoseLabel.Location = new System.Drawing.Point(1, 515);
			this.piecesToLoseLabel.Name = "piecesToLoseLabel";
			this.piecesToLoseLabel.Size = new System.Drawing.Size(181, 19);
			this.piecesToLoseLabel.TabIndex = 45;
			this.piecesToLoseLabel.Text = "Select X Pieces To Lose";
			this.piecesToLoseLabel.Visible = false;
			// 
			// infoLabel
			// 
			this.infoLabel.AutoSize = true;
			this.infoLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.infoLabel.Location = new System.Drawing.Point(2, 500);
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.Size = new System.Drawing.Size(280, 15);
			this.infoLabel.TabIndex = 46;
			this.infoLabel.Text = "(To Select Multiple Units hold down the control key)";
			this.infoLabel.Visible = false;
			// 
			// NavalCombatDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(694, 543);
			this.ControlBox = false;
			this.Controls.Add(this.infoLabel);
			this.Controls.Add(this.piecesToLoseLabel);
			this.Controls.Add(this.piecesLostListView);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.x4);
			this.Controls.Add(this.x3);
			this.Controls.Add(this.numEnemyShipsFiringOn56Label);
			this.Controls.Add(this.numEnemyShipsFiringOn6Label);
			this.Controls.Add(this.EnemySixSidedDicePictureBox);
			this.Controls.Add(this.EnemySixSidedDiceFor5PictureBox);
			this.Controls.Add(this.EnemyFiveSidedDicePictureBox);
			this.Controls.Add(this.numEnemyHitsOn56Label);
			this.Controls.Add(this.numEnemyHitsOn6Label);
			this.Controls.Add(this.numEnemyHitsOn56PictureBox);
			this.Controls.Add(this.numEnemyHitsOn6PictureBox);
			this.Controls.Add(this.enemyFleetListView);
			this.Controls.Add(this.barrierPictureBox);
			this.Controls.Add(this.x2);
			this.Controls.Add(this.x1);
			this.Controls.Add(this.numFriendlyShipsFiringOn56Label);
			this.Controls.Add(this.numFriendlyShipsFiringOn6Label);
			this.Controls.Add(this.SixSidedDicePictureBox);
			this.Controls.Add(this.SixSidedDiceFor5PictureBox);
			this.Controls.Add(this.FiveSidedDicePictureBox);
			this.Controls.Add(this.numFriendlyHitsOn56Label);
			this.Controls.Add(this.numFriendlyHitsOn6Label);
			this.Controls.Add(this.numFriendlyHitsOn56PictureBox);
			this.Controls.Add(this.numFriendlyHitsOn6PictureBox);
			this.Controls.Add(this.friendlyFleetListView);
			this.Controls.Add(this.navalCombatDialogTitleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NavalCombatDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Naval Combat";
			((System.ComponentModel.ISupportInitialize)(this.numFriendlyHitsOn6PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFriendlyHitsOn56PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FiveSidedDicePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SixSidedDiceFor5PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SixSidedDicePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barrierPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EnemySixSidedDicePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EnemySixSidedDiceFor5PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EnemyFiveSidedDicePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnemyHitsOn56PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnemyHitsOn6PictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

	}

  }
}
