/*
 * Renders the game map as a WinForms control and turns mouse positions back into game objects.
 * setDrawingMatrix builds one Matrix from the zoom level and the scroll offsets, and OnPaint draws
 * through it. The hit-test methods clone that matrix and invert it, which maps a screen point into
 * map-image coordinates before the colour-mapped image is asked which region or slot lies there.
 * Unit lists and most values are read from an IGameStateInfoProvider at paint time. OnPaint also
 * records where fleet points and deploy-tray tiles were drawn, and wraps the per-region display
 * indexes stored on UIRegion objects so that later clicks and index steps work against the last
 * frame. A timer fades queued text messages out over several seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EuropeEngulfed.NET;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Map display control that owns the view transform, draws the pieces and overlays for each
    /// mode, and answers mouse-to-game-object lookups for its owner.
    /// </summary>
    [System.ComponentModel.DesignerCategory("")]
    class MapControl : Control
    {
        /// <summary>
        /// Chooses which overlays OnPaint adds on top of the map. The two production modes add the
        /// WERP and special-action header and the mini special-action markers. OperationalMovement
        /// adds the move curves, DeployNewCountry adds the half-transparent tray of pieces, the two
        /// strat-move modes add the remaining-move counts, and the two initial combat phases add
        /// battle icons. Normal adds none of these.
        /// </summary>
        public enum displayMode { Normal, AxisProduction, AlliedProduction, OperationalMovement, AlliedStratMove, AxisStratMove, DeployNewCountry, AxisInitialCombatPhase, AlliedInitialCombatPhase };
        /// <summary>
        /// Ordered from most zoomed out (0) to Normal (3). MaxZoomInLevel and MaxZoomOutLevel test
        /// whether the next integer up or down is still a defined value, so the values must stay
        /// contiguous for those checks and for ZoomIn and ZoomOut to work.
        /// </summary>
        public enum scaleLevel { ZoomOut3, ZoomOut2, ZoomOut1, Normal };
        /// <summary>
        /// Fixed scale factors for the two middle zoom levels. ZoomOut3 instead fits the whole map
        /// image to the control, and Normal draws at 1:1.
        /// </summary>
        private const float ZOOM2SCALE = 0.5f;
        private const float ZOOM1SCALE = 0.75f;
        
        /// <summary>
        /// Sideways bulge of the operational-move curves, as a fraction of the larger of the
        /// horizontal and vertical distances. For a 300-pixel mostly horizontal move, both control
        /// points are pushed (int)(300 * 0.3) = 90 pixels down.
        /// </summary>
        private const float BEZIERCURVATURE = 0.3f;

        /// <summary>
        /// Layout of the deploy tray drawn in DeployNewCountry mode: tiles start 5 pixels in from
        /// the top left and are spaced 10 pixels apart. The gap value is also used as the y
        /// position of the header numbers in the production and strat-move overlays.
        /// </summary>
        private const int DEPLOY_START_POINT_X = 5;
        private const int DEPLOY_START_POINT_Y = 5;
        private const int DEPLOY_START_POINT_GAP = 10;

        /// <summary>
        /// Y positions of the two header rows in the production and strat-move overlays: control
        /// markers at 30 and special-action markers at 90. The first value also bounds the
        /// information-track loop in OnPaint, which walks boxes 0 through 30 inclusive.
        /// </summary>
        private const int REMAININGWERPS_DISPLAY_Y1 = 30;
        private const int REMAININGWERPS_DISPLAY_Y2 = 90;


        /// <summary>
        /// Holds the map bitmap and the geometry lookups that painting and hit testing share: the
        /// region under a point, the block and GSU slot positions, the track boxes and the turn
        /// marker points.
        /// </summary>
        private EuropeEngulfedColourMappedUIImage europeEngulfedMapImage;
        /// <summary>
        /// View transform shared by painting and hit testing. Only setDrawingMatrix rebuilds it, so
        /// any change of zoom or scroll has to go through ScaleLevel, HScroll or VScroll to take
        /// effect.
        /// </summary>
        private Matrix europeEngulfedMapTransform;

        private scaleLevel currentScaleLevel;

        /// <summary>
        /// Scroll offsets in unscaled map-image pixels. They are also added to the deploy-tray
        /// positions, which keeps the tray at the same screen spot while the map scrolls.
        /// </summary>
        private int currentHScroll;
        private int currentVScroll;

        /// <summary>
        /// Source of all game state read while painting and hit testing. Only the two parameterised
        /// constructors set it.
        /// </summary>
        private IGameStateInfoProvider gameStateInfo;

        /// <summary>
        /// When set, that side's blocks are painted face down and the block lookups report
        /// hideBlocks. In a battle that is no longer new, OnPaint shows both sides face up
        /// regardless of these flags.
        /// </summary>
        private bool hideAxisBlocks;
        private bool hideAlliedBlocks;

        public enum blockHighlightType { None, Allied, Axis, Centre };
        /// <summary>
        /// Which block slot of blockHilightRegionID OnPaint frames in black. None turns the frame
        /// off.
        /// </summary>
        private blockHighlightType blockHighlight;
        /// <summary>
        /// Region found by the last SetBlockHilight hit test. IncrementUIBlockIndex also takes its
        /// block lists from this region.
        /// </summary>
        private MapInfo.RegionID blockHilightRegionID;

        /// <summary>
        /// While true, OnPaint only clears to black. It starts true, so nothing is drawn until the
        /// owner supplies state and turns it off.
        /// </summary>
        private bool hideMap;
        private displayMode currentDisplayMode;

        /// <summary>
        /// Moves drawn as curves in OperationalMovement mode. It must be assigned before that mode
        /// is painted, because OnPaint enumerates it without a null check.
        /// </summary>
        private List<OperationalMove> listOfInitialOpsMoves;

        /// <summary>
        /// Pieces shown in the DeployNewCountry tray. The list of points below holds, index for
        /// index, the unscrolled top-left corners where OnPaint last drew those pieces;
        /// GetPlayingPieceToDeployAtMousePoint pairs the two lists by position.
        /// </summary>
        private List<PlayingPiece> listOfPlayingPiecesToDeploy;
        private List<Point> listPointsAtWhichPlayingPiecesToDeployAreShown;

        /// <summary>
        /// While true, OnPaint writes a centred "Calculating Supply..." banner over the map image.
        /// </summary>
        private bool calculatingSupply = false;

        /// <summary>
        /// Rebuilds the view transform from scratch: a scale for the current level, then a
        /// translation by the negated scroll offsets. Matrix.Translate prepends by default, so each
        /// map point p ends up on screen at (p - scroll) * scale. For example, with scroll (200,
        /// 100) at ZoomOut2, map point (400, 300) appears at screen point (100, 100).
        /// </summary>
        private void setDrawingMatrix()
        {
            europeEngulfedMapTransform.Reset();

            switch (currentScaleLevel)
            {
                // Fit-to-window level. Separate x and y factors make the whole image fill the
                // control, which can stretch it: a 2000x1500 image in a 1000x600 control gives
                // factors 0.5 and 0.4. Scrolling is zeroed because the full map is already
                // visible.
                case (scaleLevel.ZoomOut3):
                    float widthScale = (float)Width / (float)europeEngulfedMapImage.MainImage.Size.Width;
                    float heightScale = (float)Height / (float)europeEngulfedMapImage.MainImage.Size.Height;
                    europeEngulfedMapTransform.Scale(widthScale, heightScale);
                    currentHScroll = 0;
                    currentVScroll = 0;
                    break;
                case (scaleLevel.ZoomOut2):
                    europeEngulfedMapTransform.Scale(ZOOM2SCALE, ZOOM2SCALE);
                    break;
                case (scaleLevel.ZoomOut1):
                    europeEngulfedMapTransform.Scale(ZOOM1SCALE, ZOOM1SCALE);
                    break;
                case (scaleLevel.Normal):
                    europeEngulfedMapTransform.Scale(1f, 1f);
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false, "Unhandled scale level");
                    europeEngulfedMapTransform.Scale(1f, 1f);
                    break;
            }

            // Called after Scale but, because of the default prepend order, applied first to each
            // point. The offsets are therefore measured in unscaled map pixels at every zoom
            // level.
            europeEngulfedMapTransform.Translate(currentHScroll * -1, currentVScroll * -1);
        }

        /// <summary>
        /// Write-only switch for the supply banner. The setter does not repaint, so the caller must
        /// invalidate the control for the banner to appear or clear.
        /// </summary>
        public bool CalculatingSupply
        {
            set
            {
                calculatingSupply = value;
            }
        }

        /// <summary>
        /// Setting this to false lets OnPaint draw the map. Like the other setters here, it does
        /// not trigger a repaint by itself.
        /// </summary>
        public bool HideMap
        {
            set
            {
                hideMap = value;
            }
        }

        /// <summary>
        /// Current overlay mode. OnPaint reads it on every paint, so a change shows at the next
        /// repaint.
        /// </summary>
        public displayMode DisplayMode
        {
            get
            {
                return currentDisplayMode;
            }
            set
            {
                currentDisplayMode = value;
            }
        }

        /// <summary>
        /// Replaces the move list drawn in OperationalMovement mode. The control keeps the caller's
        /// list object and reads it during painting.
        /// </summary>
        public List<OperationalMove> ListOfOpsMoves
        {
            set
            {
                listOfInitialOpsMoves = value;
            }
        }


        /// <summary>
        /// Replaces the pieces shown in the deploy tray. Tray positions are recomputed from this
        /// list on the next DeployNewCountry paint.
        /// </summary>
        public List<PlayingPiece> ListOfPlayingPiecesToDeploy
        {
            set
            {
                listOfPlayingPiecesToDeploy = value;
            }
        }

        /// <summary>
        /// Horizontal scroll in map pixels. The value is clamped to the range 0 to (image width
        /// minus control width), and then the transform is rebuilt. Example: with a 3000-pixel
        /// image in an 800-pixel control, setting 2500 stores 2200 and setting -40 stores 0.
        /// </summary>
        public int HScroll
        {
            get
            {
                return currentHScroll;
            }
            set
            {
                if (value < 0)
                    currentHScroll = 0;
                else if (value > europeEngulfedMapImage.MainImage.Width - Width)
                    currentHScroll = europeEngulfedMapImage.MainImage.Width - Width;
                else
                    currentHScroll = value;

                setDrawingMatrix();
            }
        }

        /// <summary>
        /// Vertical counterpart of HScroll. It clamps against the image height minus the control
        /// height before rebuilding the transform.
        /// </summary>
        public int VScroll
        {
            get
            {
                return currentVScroll;
            }
            set
            {
                if (value < 0)
                    currentVScroll = 0;
                else if (value > europeEngulfedMapImage.MainImage.Height - Height)
                    currentVScroll = europeEngulfedMapImage.MainImage.Height - Height;
                else
                    currentVScroll = value;

                setDrawingMatrix();
            }
        }

        /// <summary>
        /// Map image width, used by the owner to size scrolling. Returns 0 (and asserts in debug
        /// builds) when the image has no bitmap loaded.
        /// </summary>
        public int EuropeEngulfedMapWidth
        {
            get
            {
                if (europeEngulfedMapImage.MainImage != null)
                    return europeEngulfedMapImage.MainImage.Width;
                else
                {
                    System.Diagnostics.Debug.Assert(false, "Europe Engulfed Map Image not set when width requested");
                    return 0;
                }
            }
        }

        /// <summary>
        /// Height counterpart of EuropeEngulfedMapWidth, with the same 0 fallback.
        /// </summary>
        public int EuropeEngulfedMapHeight
        {
            get
            {
                if (europeEngulfedMapImage.MainImage != null)
                    return europeEngulfedMapImage.MainImage.Height;
                else
                {
                    System.Diagnostics.Debug.Assert(false, "Europe Engulfed Map Image not set when height requested");
                    return 0;
                }
            }
        }

        /// <summary>
        /// True at Normal: Normal is 3, adding one gives 4, and scaleLevel does not define 4.
        /// </summary>
        public bool MaxZoomInLevel
        {
            get
            {
                int tmp = (int)currentScaleLevel;
                tmp++;
                return !Enum.IsDefined(typeof(scaleLevel), tmp);
            }
        }

        /// <summary>
        /// True at ZoomOut3: ZoomOut3 is 0, subtracting one gives -1, which is not a defined level.
        /// </summary>
        public bool MaxZoomOutLevel
        {
            get
            {
                int tmp = (int)currentScaleLevel;
                tmp--;
                return !Enum.IsDefined(typeof(scaleLevel), tmp);
            }
        }

        /// <summary>
        /// Values outside the enum are ignored, which makes ZoomIn at Normal and ZoomOut at
        /// ZoomOut3 do nothing. A valid value rebuilds the transform immediately, but a repaint is
        /// still up to the caller.
        /// </summary>
        public scaleLevel ScaleLevel
        {
            get
            {
                return currentScaleLevel;
            }
            set
            {
                if (Enum.IsDefined(typeof(scaleLevel), value))
                {
                    currentScaleLevel = value;
                    setDrawingMatrix();
                }
            }
        }

        /// <summary>
        /// WERP values for the production header. The owner pushes them in; the control only stores
        /// them and paints them in the AxisProduction or AlliedProduction overlay.
        /// </summary>
        public int CurrentGermanWERPs
        {
            get
            {
                return currentGermanWERPProduction;
            }
            set
            {
                currentGermanWERPProduction = value;
            }
        }


        public int CurrentItalianWERPs
        {
            get
            {
                return currentItalianWERPProduction;
            }
            set
            {
                currentItalianWERPProduction = value;
            }
        }

        public int CurrentUKWERPs
        {
            get
            {
                return currentUKWERPProduction;
            }
            set
            {
                currentUKWERPProduction = value;
            }
        }

        public int CurrentFrenchWERPs
        {
            get
            {
                return currentFrenchWERPProduction;
            }
            set
            {
                currentFrenchWERPProduction = value;
            }
        }

        public int CurrentUSWERPs
        {
            get
            {
                return currentUSWERPProduction;
            }
            set
            {
                currentUSWERPProduction = value;
            }
        }

        public int CurrentUSSRWERPs
        {
            get
            {
                return currentUSSRWERPProduction;
            }
            set
            {
                currentUSSRWERPProduction = value;
            }
        }

        /// <summary>
        /// Special-action counts for the production header. Each is drawn on the second header row
        /// beside its country's special-action marker.
        /// </summary>
        public int CurrentGermanSA
        {
            get
            {
                return currentGermanSpecialActions;
            }
            set
            {
                currentGermanSpecialActions = value;
            }
        }

        public int CurrentItalianSA
        {
            get
            {
                return currentItalianSpecialActions;
            }
            set
            {
                currentItalianSpecialActions = value;
            }
        }

        public int CurrentUKSA
        {
            get
            {
                return currentUKSpecialActions;
            }
            set
            {
                currentUKSpecialActions = value;
            }
        }

        public int CurrentFrenchSA
        {
            get
            {
                return currentFrenchSpecialActions;
            }
            set
            {
                currentFrenchSpecialActions = value;
            }
        }

        public int CurrentUSSA
        {
            get
            {
                return currentUSSpecialActions;
            }
            set
            {
                currentUSSpecialActions = value;
            }
        }

        public int CurrentUSSRSA
        {
            get
            {
                return currentUSSRSpecialActions;
            }
            set
            {
                currentUSSRSpecialActions = value;
            }
        }

        /// <summary>
        /// Shown as an "Emergency Conscription" line in the Allied production overlay, and only
        /// when greater than zero.
        /// </summary>
        public int CurrentUSSREmergencyConscription
        {
            get
            {
                return currentUSSREmergencyConscription;
            }
            set
            {
                currentUSSREmergencyConscription = value;
            }
        }

        /// <summary>
        /// Queues a message at alpha 127 and starts the fade timer if it is idle. The tick handler
        /// then fades the message out and stops the timer once the queue is empty.
        /// </summary>
        public void AddFadingMessage(string message, fadingMessageType messageType)
        {
            fadingMessages.Add(new FadingMessage(message, 127, messageType));

            if (!fadingMessageTimer.Enabled)
                fadingMessageTimer.Start();
        }

        private int currentGermanWERPProduction = 0;
        private int currentItalianWERPProduction = 0;
        private int currentUKWERPProduction = 0;
        private int currentFrenchWERPProduction = 0;
        private int currentUSWERPProduction = 0;
        private int currentUSSRWERPProduction = 0;

        private int currentGermanSpecialActions = 0;
        private int currentItalianSpecialActions = 0;
        private int currentUKSpecialActions = 0;
        private int currentFrenchSpecialActions = 0;
        private int currentUSSpecialActions = 0;
        private int currentUSSRSpecialActions = 0;

        private int currentUSSREmergencyConscription = 0;

        /// <summary>
        /// Shared font for the fading messages. Each message row is one font height tall.
        /// </summary>
        private Font fadingMessageFont = new Font("Century Gothic", 10, FontStyle.Bold);

        public enum fadingMessageType {rules,networkmessage}

        /// <summary>
        /// One queued message with its current alpha. Because this is a struct, the tick handler
        /// has to replace list entries rather than change them in place.
        /// </summary>
        private struct FadingMessage
        {
            public string message;
            public int fadingMessageAlpha;
            public fadingMessageType messageType;

            public FadingMessage(string message, int fadingMessageAlpha, fadingMessageType messageType)
            {
                this.message = message;
                this.fadingMessageAlpha = fadingMessageAlpha;
                this.messageType = messageType;
            }

        };
        /// <summary>
        /// Messages in display order, oldest at the top. The fade timer is the Forms timer, so its
        /// Tick runs on the UI thread and can call Invalidate directly. One brush is shared and has
        /// its colour reset for each message while drawing.
        /// </summary>
        private List<FadingMessage> fadingMessages;
        private Timer fadingMessageTimer;
        private SolidBrush fadingMessageBrush;


        /// <summary>
        /// Pairs a turn with the rules text that GetGameDateInfoAtPoint appends to that turn's
        /// label.
        /// </summary>
        private struct GameDateInfo
        {
            public GameTurn.GameDate gameDate;
            public string info;

            public GameDateInfo(GameTurn.GameDate gameDate, string info )
            {
                this.info = info;
                this.gameDate = gameDate;
            }
        }

        /// <summary>
        /// Only the turns listed here get extra text. GetGameDateInfoAtPoint stops at the first
        /// matching entry, so only one entry per date is ever read.
        /// </summary>
        private GameDateInfo[] gameDateInfoTable = new GameDateInfo[]{
        new GameDateInfo(GameTurn.GameDate.SepOct39, "Start 39 Campaign Game\n"+"No Power Produces This Turn"),
        new GameDateInfo(GameTurn.GameDate.NovDev39, "Soviets(Only) may not produce this turn\n"+"No Axis Fleets Built This Turn"),
        new GameDateInfo(GameTurn.GameDate.JanFeb40, "German Force Pool Adds\n"+"Soviet Production To 9 WERPs"),
        new GameDateInfo(GameTurn.GameDate.MarApr40, "Phony War Restrictions Lifted"),
        new GameDateInfo(GameTurn.GameDate.JanFeb41, "German Force Pool Adds\n"+"Soviet Production To 17 WERPs"),
        new GameDateInfo(GameTurn.GameDate.MarApr41, "Polish Garrison to minimum of 10 units"),
        new GameDateInfo(GameTurn.GameDate.JulAug41, "Start 41 Campaign"),
        new GameDateInfo(GameTurn.GameDate.JanFeb42, "USA Enters War\n"+"German/Soviet/British Force Pool Adds\n"+"Remove 5th German Special Action\n"+"Axis Infantry in USSR Freezes\n"+"USSR May Declare War"),
        new GameDateInfo(GameTurn.GameDate.JulAug42, "Western Allies May Declare War On Vichy"),
        new GameDateInfo(GameTurn.GameDate.JanFeb43, "German/Soviet/British/US Force Pool Adds\n"+"Add 2nd Soviet And US Special Actions\n"+"Soviet Cadre Bonus Ends\n"+"Western Allied Bomber Point Upgraded"),
        new GameDateInfo(GameTurn.GameDate.JanFeb44, "German/Soviet/British/US Force Pool Adds\n"+"Remove 4th German Special Action\n"+"Add 3nd Soviet And US Special Actions\n"+"British Ground Unit Step Cost Increase\n"+"Western Allied Fighter Points Upgraded\n"+"V1 Points May Be Purchased"),
        new GameDateInfo(GameTurn.GameDate.MayJun44, "Last Turn For Allied Decisive Victory"),
        new GameDateInfo(GameTurn.GameDate.SepOct44, "V2 Points May Be Purchased"),
        new GameDateInfo(GameTurn.GameDate.NovDec44, "Last Turn For Allied Operational Victory"),
        new GameDateInfo(GameTurn.GameDate.JanFeb45, "Soviet Force Pool Add\n"+"Soviet Ground Unit Step Costs Increase(If Conscription was taken)"),
        new GameDateInfo(GameTurn.GameDate.MayJun45, "Last Turn For Allied Marginal Victory"),
        new GameDateInfo(GameTurn.GameDate.NovDec45, "End Campaign Game\n"+"Last Turn For A Draw")
        };

        /// <summary>
        /// Battle markers drawn during the initial combat phases. When loaded, white pixels are
        /// made transparent so the map shows through.
        /// </summary>
        private Bitmap battleIcon;
        private Bitmap battleDoneIcon;

        /// <summary>
        /// Map-coordinate centre of a painted fleet point, together with the fleet point itself.
        /// OnPaint records these so clicks can be matched to fleet points later.
        /// </summary>
        private struct FleetPointLocations
        {
            public Point location;
            public FleetPoint fleetPoint;

            public FleetPointLocations(Point location, FleetPoint fleetPoint)
            {
                this.location = location;
                this.fleetPoint = fleetPoint;
            }
        }

        /// <summary>
        /// Rebuilt on every map paint. GetFleetPointAtMousePoint searches what was drawn last, so
        /// before the first paint it finds nothing.
        /// </summary>
        List<FleetPointLocations> fleetPointLocations;

        /// <summary>
        /// Loads both battle icons from embedded resources, then sets the defaults: Normal zoom, no
        /// scroll, no hidden side, no highlight, map hidden and Normal mode. The control is
        /// double-buffered, and the fade timer ticks every 250 ms. gameStateInfo is left unset
        /// here; the other constructors supply it.
        /// </summary>
        public MapControl()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            Stream myStream;
            myStream = myAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.battleicon.bmp");
            battleIcon = (Bitmap)Image.FromStream(myStream);
            battleIcon.MakeTransparent(System.Drawing.Color.White);
            myStream.Dispose();

            myStream = myAssembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.battledone.bmp");
            battleDoneIcon = (Bitmap)Image.FromStream(myStream);
            battleDoneIcon.MakeTransparent(System.Drawing.Color.White);
            myStream.Dispose();

            europeEngulfedMapImage = new EuropeEngulfedColourMappedUIImage();
            europeEngulfedMapTransform = new Matrix();
            currentScaleLevel = scaleLevel.Normal;
            hideAlliedBlocks = false;
            hideAxisBlocks = false;
            currentHScroll = 0;
            currentVScroll = 0;
            this.DoubleBuffered = true;

            blockHighlight = blockHighlightType.None;
            blockHilightRegionID = MapInfo.RegionID.Alexandria;

            hideMap = true;
            currentDisplayMode = displayMode.Normal;

            listPointsAtWhichPlayingPiecesToDeployAreShown = new List<Point>();
            
            fleetPointLocations = new List<FleetPointLocations>();

            fadingMessages = new List<FadingMessage>();
            fadingMessageBrush = new SolidBrush(Color.FromArgb(127, Color.DarkRed));
            fadingMessageTimer = new Timer();
            fadingMessageTimer.Tick += new EventHandler(fadingMessageTimer_Tick);
            fadingMessageTimer.Interval = 250;
        }

        /// <summary>
        /// Chains to the default constructor, then uses the form as the game-state source only if
        /// it implements IGameStateInfoProvider. Otherwise gameStateInfo stays unset.
        /// </summary>
        public MapControl(Form form)
            : this()
        {
            if (form is IGameStateInfoProvider)
                gameStateInfo = (IGameStateInfoProvider)form;
        }

        /// <summary>
        /// Chains to the default constructor and uses the given provider for all game-state
        /// queries.
        /// </summary>
        public MapControl(IGameStateInfoProvider gameInfoProvider): this()
        {
            gameStateInfo = gameInfoProvider;
        }

        /// <summary>
        /// Predicate for RemoveAll. A message counts as gone once its alpha has reached zero or
        /// below.
        /// </summary>
        private static bool IsFadingMessageFaded(FadingMessage fadingMessage)
        {
            return fadingMessage.fadingMessageAlpha <= 0;
        }

        /// <summary>
        /// Lowers every message's alpha by 2 per tick. List&lt;T&gt; returns copies of struct
        /// entries, so each entry is copied out, changed and re-added to a cleared list. Starting
        /// from 127, the 64th tick gives -1, so a message lasts about 64 x 250 ms, roughly 16
        /// seconds. The control repaints on every tick, and the timer stops once the list is empty.
        /// </summary>
        private void fadingMessageTimer_Tick(object sender, EventArgs e)
        {
            List<FadingMessage> tmpFadingMessages = new List<FadingMessage>(fadingMessages);
            fadingMessages.Clear();

            for ( int i = 0; i < tmpFadingMessages.Count; i++ )
            {
                FadingMessage tmp = tmpFadingMessages[i];
                tmp.fadingMessageAlpha -= 2;

                fadingMessages.Add(tmp);
            }

            fadingMessages.RemoveAll(IsFadingMessageFaded);

            Invalidate();

            // stop clock if all the messages are gone
            if (fadingMessages.Count <= 0 )
                fadingMessageTimer.Stop();
        }

        /// <summary>
        /// Finds the fleet point under the mouse. The region test fills seaRegion, and land regions
        /// are rejected. The mouse point is then moved into map coordinates and compared with a
        /// fleet-sized rectangle centred on each location recorded by the last paint. Returns the
        /// first hit, or null.
        /// </summary>
        public FleetPoint GetFleetPointAtMousePoint(ref MapInfo.RegionID seaRegion, Point mousePt)
        {
            if (IsMouseOverRegion(ref seaRegion, mousePt))
            {
                // Only sea regions have fleets
                if (MapInfo.IsSeaRegion(seaRegion))
                {
                    // Transform
                    Matrix invertedTransform = europeEngulfedMapTransform.Clone();
                    Point[] points;
                    points = new Point[] { new Point(mousePt.X, mousePt.Y) };
                    // Inverting a clone keeps the shared view transform used for painting intact.
                    invertedTransform.Invert();
                    invertedTransform.TransformPoints(points);
                    
                    // Search through the fleets points to see which(if any) was clicked on
                    foreach (FleetPointLocations fleetPointLocation in fleetPointLocations)
                    {
                        // Recorded locations are centres, so the box starts half a fleet width to
                        // the left of the location and half a fleet height above it.
                        Rectangle fleetPointRect = 
                        new Rectangle(fleetPointLocation.location.X - PlayingPieceGraphics.GetFleetSize().Width / 2,
                        fleetPointLocation.location.Y - PlayingPieceGraphics.GetFleetSize().Height / 2,
                        PlayingPieceGraphics.GetFleetSize().Width,
                        PlayingPieceGraphics.GetFleetSize().Height );
                        
                        if (fleetPointRect.Contains(points[0]))
                            return fleetPointLocation.fleetPoint;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Converts the screen point with the inverted view transform, then has the map image test
        /// it against the region's centred block slot at the current block size. regionID receives
        /// the region found.
        /// </summary>
        public bool IsMouseOverCentreBlocks(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverCentredBlocks(ref regionID, points[0], PlayingPieceGraphics.GetBlockSize());
        }

        /// <summary>
        /// Same conversion, for the first contested block slot. The block and GSU lookups below
        /// give this slot to the Allied side when there is a battle.
        /// </summary>
        public bool IsMouseOverContestedBlocks1(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverContestedBlocks1(ref regionID, points[0], PlayingPieceGraphics.GetBlockSize());
        }

        /// <summary>
        /// Same conversion, for the second contested block slot. The lookups give this slot to the
        /// Axis side when there is a battle.
        /// </summary>
        public bool IsMouseOverContestedBlocks2(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverContestedBlocks2(ref regionID, points[0], PlayingPieceGraphics.GetBlockSize());
        }

        /// <summary>
        /// Region-only test with no slot size. GetFleetPointAtMousePoint uses it to find the sea
        /// under the cursor.
        /// </summary>
        public bool IsMouseOverRegion(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverRegion(ref regionID, points[0]);
        }

        /// <summary>
        /// The GSU slot tests pass the GSU size where the block slot tests pass the block size.
        /// </summary>
        public bool IsMouseOverCentredGSU(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverCentredGSU(ref regionID, points[0], PlayingPieceGraphics.GetGSUSize());
        }

        public bool IsMouseOverContestedGSU1(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverContestedGSU1(ref regionID, points[0], PlayingPieceGraphics.GetGSUSize());
        }

        public bool IsMouseOverContestedGSU2(ref MapInfo.RegionID regionID, Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.IsMouseOverContestedGSU2(ref regionID, points[0], PlayingPieceGraphics.GetGSUSize());
        }

        /// <summary>
        /// Works out which GSU stack is under the mouse by replaying OnPaint's layout rules. In
        /// this method axisBlocks is filled from the Allied block list and contestedBlocks from the
        /// Axis list. The chosen list is returned with GSUIndex taken from the region's stored
        /// index and clamped into range; an empty list yields -1. A null result means no stack
        /// matched.
        /// </summary>
        public List<GroundSupportUnit> GetGSUListAtMousePoint(Point mousePt, ref int GSUIndex, ref MapInfo.RegionID regionID)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            if (europeEngulfedMapImage.IsMouseOverCentredGSU(ref regionID, points[0], PlayingPieceGraphics.GetBlockSize()))
            {
                UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(regionID);
                List<Block> axisBlocks = gameStateInfo.GetRegionsAlliedBlockList(regionID);
                List<Block> contestedBlocks = gameStateInfo.GetRegionsAxisBlockList(regionID);
                List<GroundSupportUnit> alliedGSUs = gameStateInfo.GetRegionsAlliedGSUList(regionID);
                List<GroundSupportUnit> axisGSUs = gameStateInfo.GetRegionsAxisGSUList(regionID);


                // Centred slot, when only one side has blocks. A side with 1 or with 3 or more
                // blocks owns the centre, and its GSUs are returned. Exactly two blocks are spread
                // over the contested slots instead, so that case falls through to the tests below.
                if (contestedBlocks.Count == 0 || axisBlocks.Count == 0)
                {
                    if (axisBlocks.Count > 0 && axisBlocks.Count != 2)
                    {

                        GSUIndex = uiRegion.AlliedGSUIndex;
                        if (GSUIndex >= alliedGSUs.Count)
                            GSUIndex = alliedGSUs.Count - 1;
                        else if (GSUIndex < 0)
                            GSUIndex = 0;
                        return alliedGSUs;
                    }
                    else if (contestedBlocks.Count > 0 && contestedBlocks.Count != 2)
                    {
                        GSUIndex = uiRegion.AxisGSUIndex;
                        if (GSUIndex >= axisGSUs.Count)
                            GSUIndex = axisGSUs.Count - 1;
                        else if (GSUIndex < 0)
                            GSUIndex = 0;
                        return axisGSUs;
                    }
                    else if ( contestedBlocks.Count == 0 && axisBlocks.Count == 0 )
                    {
                        if (alliedGSUs.Count == 0 && axisGSUs.Count != 0)
                        {
                            GSUIndex = uiRegion.AxisGSUIndex;
                            if (GSUIndex >= axisGSUs.Count)
                                GSUIndex = axisGSUs.Count - 1;
                            else if (GSUIndex < 0)
                                GSUIndex = 0;
                            return axisGSUs;
                        }
                        else if (axisGSUs.Count == 0 && alliedGSUs.Count != 0)
                        {
                            GSUIndex = uiRegion.AlliedGSUIndex;
                            if (GSUIndex >= alliedGSUs.Count)
                                GSUIndex = alliedGSUs.Count - 1;
                            else if (GSUIndex < 0)
                                GSUIndex = 0;
                            return alliedGSUs;
                        }
                    }
                }
            }

            // The first contested GSU slot yields Allied GSUs in three cases: the Allied blocks
            // are in a battle, there are exactly two Allied blocks, or only Axis blocks are
            // present. Because this is an if/else-if chain, a hit on this slot that matches none
            // of its cases skips the second slot's test.
            if (europeEngulfedMapImage.IsMouseOverContestedGSU1(ref regionID, points[0], PlayingPieceGraphics.GetBlockSize()))
            {

                UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(regionID);
                List<Block> contestedBlocks = gameStateInfo.GetRegionsAxisBlockList(regionID);
                List<Block> axisBlocks = gameStateInfo.GetRegionsAlliedBlockList(regionID);
                List<GroundSupportUnit> alliedGSUs = gameStateInfo.GetRegionsAlliedGSUList(regionID);
                List<GroundSupportUnit> axisGSUs = gameStateInfo.GetRegionsAxisGSUList(regionID);

                if (axisBlocks.Count > 0)
                {
                    if (contestedBlocks.Count > 0 || axisBlocks.Count == 2)
                    {
                        if (axisBlocks.Count == 2 && contestedBlocks.Count == 0)
                        {
                            GSUIndex = uiRegion.AlliedGSUIndex;
                            if (GSUIndex >= alliedGSUs.Count)
                                GSUIndex = alliedGSUs.Count - 1;
                            else if (GSUIndex < 0)
                                GSUIndex = 0;
                            return alliedGSUs;
                        }
                        GSUIndex = uiRegion.AlliedGSUIndex;
                        if (GSUIndex >= alliedGSUs.Count)
                            GSUIndex = alliedGSUs.Count - 1;
                        else if (GSUIndex < 0)
                            GSUIndex = 0;
                        return alliedGSUs;
                    }
                } 
                else if (contestedBlocks.Count > 0 && axisBlocks.Count == 0)
                {
                    GSUIndex = uiRegion.AlliedGSUIndex;
                    if (GSUIndex >= alliedGSUs.Count)
                        GSUIndex = alliedGSUs.Count - 1;
                    else if (GSUIndex < 0)
                        GSUIndex = 0;
                    return alliedGSUs;
                }

            }
            else if (europeEngulfedMapImage.IsMouseOverContestedGSU2(ref regionID, points[0], PlayingPieceGraphics.GetBlockSize()))
            {
                UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(regionID);
                List<Block> contestedBlocks = gameStateInfo.GetRegionsAxisBlockList(regionID);
                List<Block> axisBlocks = gameStateInfo.GetRegionsAlliedBlockList(regionID);
                List<GroundSupportUnit> alliedGSUs = gameStateInfo.GetRegionsAlliedGSUList(regionID);
                List<GroundSupportUnit> axisGSUs = gameStateInfo.GetRegionsAxisGSUList(regionID);

                if (contestedBlocks.Count > 0)
                {
                    if (axisBlocks.Count > 0 || contestedBlocks.Count == 2)
                    {
                        if (contestedBlocks.Count == 2 && axisBlocks.Count == 0)
                        {
                            GSUIndex = uiRegion.AxisGSUIndex;
                            if (GSUIndex >= axisGSUs.Count)
                                GSUIndex = axisGSUs.Count - 1;
                            else if (GSUIndex < 0)
                                GSUIndex = 0;
                            return axisGSUs;
                        }
                        GSUIndex = uiRegion.AxisGSUIndex;
                        if (GSUIndex >= axisGSUs.Count)
                            GSUIndex = axisGSUs.Count - 1;
                        else if (GSUIndex < 0)
                            GSUIndex = 0;
                        return axisGSUs;
                    }
                }
                else if (axisBlocks.Count > 0 && contestedBlocks.Count == 0)
                {
                    GSUIndex = uiRegion.AxisGSUIndex;
                    if (GSUIndex >= axisGSUs.Count)
                        GSUIndex = axisGSUs.Count - 1;
                    else if (GSUIndex < 0)
                        GSUIndex = 0;
                    return axisGSUs;
                }
 
            }

            return null;
        }

        /// <summary>
        /// Converts a screen point to a map point through the inverted view transform. A caller
        /// that already holds a map point can go straight to GetBlockListAtTransformedMousePoint.
        /// </summary>
        public Point GetTransformedPoint(Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return points[0];
        }
                
        public List<Block> GetBlockListAtMousePoint(Point mousePt, ref bool hideBlocks, ref int blockIndex, ref MapInfo.RegionID regionID)
        {
            return GetBlockListAtTransformedMousePoint(GetTransformedPoint(mousePt), ref hideBlocks, ref blockIndex, ref regionID);
        }

        /// <summary>
        /// Expects a map-coordinate point. Returns the block list shown at that slot, with
        /// blockIndex pointing at the displayed block and hideBlocks telling whether it is drawn
        /// face down; null when nothing matches. As in the GSU lookup, axisBlocks holds the Allied
        /// list and contestedBlocks the Axis list. hideBlocks is cleared first so that every exit
        /// reports a fresh value.
        /// </summary>
        public List<Block> GetBlockListAtTransformedMousePoint(Point mousePt, ref bool hideBlocks, ref int blockIndex, ref MapInfo.RegionID regionID)
        {
            
            hideBlocks = false;
            if (europeEngulfedMapImage.IsMouseOverCentredBlocks(ref regionID, mousePt, PlayingPieceGraphics.GetBlockSize()))
            {
                UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(regionID);
                List<Block> axisBlocks = gameStateInfo.GetRegionsAlliedBlockList(regionID);
                List<Block> contestedBlocks = gameStateInfo.GetRegionsAxisBlockList(regionID);


                // Centred slot, with the same ownership rule as OnPaint: one side has 1 or 3 or
                // more blocks and the other side is empty. The face-down state follows that side's
                // hide flag. The index is CentredBlockIndex clamped into range; for example, 4
                // blocks with a stored index of 6 give 3.
                if (contestedBlocks.Count == 0 || axisBlocks.Count == 0)
                {
                    if (axisBlocks.Count > 0 && axisBlocks.Count != 2)
                    {
                        if (hideAlliedBlocks)
                            hideBlocks = true;

                        blockIndex = uiRegion.CentredBlockIndex;
                        if (blockIndex >= axisBlocks.Count)
                            blockIndex = axisBlocks.Count - 1;
                        else if (blockIndex < 0)
                            blockIndex = 0;
                        return axisBlocks;
                    }
                    else if (contestedBlocks.Count > 0 && contestedBlocks.Count != 2)
                    {
                        if (hideAxisBlocks)
                            hideBlocks = true;

                        blockIndex = uiRegion.CentredBlockIndex;
                        if (blockIndex >= contestedBlocks.Count)
                            blockIndex = contestedBlocks.Count - 1;
                        else if (blockIndex < 0)
                            blockIndex = 0;
                        return contestedBlocks;
                    }

                }
            }

            if (europeEngulfedMapImage.IsMouseOverContestedBlocks1(ref regionID, mousePt, PlayingPieceGraphics.GetBlockSize()))
            {

                UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(regionID);
                List<Block> contestedBlocks = gameStateInfo.GetRegionsAxisBlockList(regionID);
                List<Block> axisBlocks = gameStateInfo.GetRegionsAlliedBlockList(regionID);

                if (axisBlocks.Count > 0)
                {
                    if (contestedBlocks.Count > 0 || axisBlocks.Count == 2)
                    {
                        // Two Allied blocks and no Axis blocks: OnPaint shows Allied block 0 in
                        // this slot, so a one-element list is returned with index 0.
                        if (axisBlocks.Count == 2 && contestedBlocks.Count == 0)
                        {
                            if (hideAlliedBlocks)
                                hideBlocks = true;
                            
                            List<Block> returnList = new List<Block>();
                            returnList.Add(axisBlocks[0]);
                            blockIndex = 0;
                            return returnList;
                        }

                        // In a battle, blocks count as face down only while the battle is new.
                        // This matches OnPaint, which shows both sides face up after that.
                        if (hideAlliedBlocks == true && gameStateInfo.IsNewBattle(regionID))
                            hideBlocks = true;

                        blockIndex = uiRegion.AlliedBlockIndex;
                        if (blockIndex >= axisBlocks.Count)
                            blockIndex = axisBlocks.Count - 1;
                        else if (blockIndex < 0)
                            blockIndex = 0;
                        return axisBlocks;
                    }
                }
                else if (contestedBlocks.Count == 2)
                {
                    if (hideAxisBlocks)
                        hideBlocks = true;

                    List<Block> returnList = new List<Block>();
                    returnList.Add(contestedBlocks[0]);
                    blockIndex = 0;
                    return returnList;
                }

            }
            else if (europeEngulfedMapImage.IsMouseOverContestedBlocks2(ref regionID, mousePt, PlayingPieceGraphics.GetBlockSize()))
            {
                UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(regionID);
                List<Block> contestedBlocks = gameStateInfo.GetRegionsAxisBlockList(regionID);
                List<Block> axisBlocks = gameStateInfo.GetRegionsAlliedBlockList(regionID);
                if (contestedBlocks.Count > 0)
                {
                    if (axisBlocks.Count > 0 || contestedBlocks.Count == 2)
                    {
                        // Two Axis blocks and no Allied blocks: the second slot shows Axis block
                        // 1.
                        if (contestedBlocks.Count == 2 && axisBlocks.Count == 0)
                        {
                            if (hideAxisBlocks)
                                hideBlocks = true;

                            List<Block> returnList = new List<Block>();
                            returnList.Add(contestedBlocks[1]);
                            blockIndex = 0;
                            return returnList;
                        }

                        // Same new-battle rule as the first slot, applied to the Axis hide flag.
                        if (hideAxisBlocks == true && gameStateInfo.IsNewBattle(regionID))
                            hideBlocks = true;

                        blockIndex = uiRegion.AxisBlockIndex;
                        if (blockIndex >= contestedBlocks.Count)
                            blockIndex = contestedBlocks.Count - 1;
                        else if (blockIndex < 0)
                            blockIndex = 0;
                        return contestedBlocks;
                    }
                }
                else if (axisBlocks.Count == 2)
                {
                    if (hideAlliedBlocks)
                        hideBlocks = true;

                    List<Block> returnList = new List<Block>();
                    returnList.Add(axisBlocks[1]);
                    blockIndex = 0;
                    return returnList;
                }

            }

            return null;
        }

        /// <summary>
        /// Hit test for the deploy tray. The stored points are unscrolled tray positions; adding
        /// the current scroll reproduces where OnPaint drew the tiles in map space, so they can be
        /// compared with the inverted mouse point. The matching index picks the piece from
        /// listOfPlayingPiecesToDeploy. Returns null when no tile contains the point.
        /// </summary>
        public PlayingPiece GetPlayingPieceToDeployAtMousePoint(Point mousePt)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mousePt.X, mousePt.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            for (int i = 0; i < listPointsAtWhichPlayingPiecesToDeployAreShown.Count; i++)
            {
                Point tmpPoint = listPointsAtWhichPlayingPiecesToDeployAreShown[i];
                Rectangle tmpRect = new Rectangle(tmpPoint.X + currentHScroll, tmpPoint.Y + currentVScroll, PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
                if (tmpRect.Contains(points[0]))
                    return listOfPlayingPiecesToDeploy[i];
            }

            return null;
        }

        /// <summary>
        /// These methods only flip flags. The caller must invalidate the control for the change to
        /// show.
        /// </summary>
        public void HideAxisBlocks()
        {
            hideAxisBlocks = true;
        }

        public void HideAlliedBlocks()
        {
            hideAlliedBlocks = true;
        }

        public void ShowAxisBlocks()
        {
            hideAxisBlocks = false;
        }

        public void ShowAlliedBlocks()
        {
            hideAlliedBlocks = false;
        }

        /// <summary>
        /// Draws a GSU stack fanned out diagonally, 5 pixels per unit. The walk starts just after
        /// index and wraps with modulo, so the unit at index is painted last and ends up on top.
        /// Example: 3 units with index 1 paint units 2, 0, 1 at offsets 0, 5, 10. index must lie in
        /// 0 to Count-1, or the loop never comes back to it; OnPaint wraps the stored indexes
        /// before calling.
        /// </summary>
        private void DrawGSUList(Graphics g, List<GroundSupportUnit> GSUList, Point ptToDrawAt, int index)
        {
            if (GSUList.Count > 0)
            {
                if (GSUList.Count == 1)
                    PlayingPieceGraphics.PaintGSU(g, GSUList[0], ptToDrawAt);
                else
                {
                    int displayIndex = index;
                    Point tmpPoint = ptToDrawAt;

                    do
                    {
                        displayIndex++;
                        displayIndex %= GSUList.Count;

                        PlayingPieceGraphics.PaintGSU(g, GSUList[displayIndex], tmpPoint);
                        
                        tmpPoint.X += 5;
                        tmpPoint.Y += 5;

                    } while (displayIndex != index);
                }
            }
        }

        /// <summary>
        /// Steps a marker position through one information-track box. It first moves right by a
        /// marker width plus the offset. If that leaves the box, it moves to the next row at the
        /// left edge. If the box is full, it goes back to the top left, shifted by an offset that
        /// grows by 5, so later markers overlap diagonally.
        /// </summary>
        private void GetNextPointToDrawInfoTrackMarkerAt(ref int pointOffset, ref Point ptToDrawAt, Rectangle infoTrackRect)
        {
            ptToDrawAt.X = ptToDrawAt.X + (PlayingPieceGraphics.GetMarkerSize().Width + pointOffset);
            if (!infoTrackRect.Contains(ptToDrawAt))
            {
                // Callers start half a marker to the left of the box, so the first step lands half
                // a marker inside its left edge; each wrap repeats that inset.
                ptToDrawAt.X = infoTrackRect.X + PlayingPieceGraphics.GetMarkerSize().Width / 2 + pointOffset;
                ptToDrawAt.Y = ptToDrawAt.Y + (PlayingPieceGraphics.GetMarkerSize().Height + pointOffset);

                if (!infoTrackRect.Contains(ptToDrawAt))
                {
                    pointOffset = pointOffset + 5;
                    ptToDrawAt.X = infoTrackRect.X + PlayingPieceGraphics.GetMarkerSize().Width / 2 + pointOffset;
                    ptToDrawAt.Y = infoTrackRect.Y + PlayingPieceGraphics.GetMarkerSize().Height / 2 + pointOffset;
                }
            }
        }

        /// <summary>
        /// Draws in layers, all in map coordinates: the map image and optional supply banner, then
        /// per-region pieces and markers, fleet points, the block highlight, the information track,
        /// turn and build-restriction markers, weather, move curves, the deploy tray, on-map
        /// special actions and the minor step marker. It then resets to identity for the header
        /// overlays and fading messages. Along the way it writes wrapped display indexes back to
        /// the UIRegion objects and records fleet and tray positions for the hit tests.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            // A hidden map skips every layer, including the fading messages.
            if (hideMap)
                e.Graphics.Clear(Color.Black);
            else
            {
                // From here on, everything is drawn in map-image coordinates through the view
                // transform.
                e.Graphics.Transform = europeEngulfedMapTransform;
                e.Graphics.DrawImage(europeEngulfedMapImage.MainImage, 0, 0);

                if (calculatingSupply)
                {
                    // The banner is placed in screen pixels, so the transform is dropped while
                    // drawing it and restored afterwards. The text is measured with the same font
                    // so it can be centred in the control.
                    Font bigFont = new Font("Arial", 50);
                    e.Graphics.Transform = new Matrix();
                    e.Graphics.DrawString("Calculating Supply...", bigFont, new SolidBrush(Color.Black), new PointF(Width / 2 - e.Graphics.MeasureString("Calculating Supply...", bigFont).Width / 2, Height / 2 - e.Graphics.MeasureString("Calculating Supply...", bigFont).Height / 2));
                    e.Graphics.Transform = europeEngulfedMapTransform;
                }

                int i = 0;
                // UIRegions are visited by position until GetUIRegionAt returns null.
                while (europeEngulfedMapImage.GetUIRegionAt(i) != null)
                {
                    UIRegion regionToDraw;

                    regionToDraw = europeEngulfedMapImage.GetUIRegionAt(i);


                    // Only land regions carry blocks, GSUs, fortifications, beachheads, control
                    // markers and battle icons. The special-action markers further down are drawn
                    // for every region.
                    if (MapInfo.IsLandRegion((MapInfo.RegionID)regionToDraw.RegionID))
                    {
                        // A region with a field fortification shows only that marker, because the
                        // heavy fortification check is in the else branch.
                        if (gameStateInfo.DoesRegionHaveFieldFortification((MapInfo.RegionID)regionToDraw.RegionID))
                            PlayingPieceGraphics.PaintFieldFortification(e.Graphics, regionToDraw.PointForFieldFortification);
                        else if (gameStateInfo.DoesRegionHaveHeavyFieldFortification((MapInfo.RegionID)regionToDraw.RegionID))
                            PlayingPieceGraphics.PaintHeavyFieldFortification(e.Graphics, regionToDraw.PointForFieldFortification);
        
                        // Local copies of the stored display indexes. They are wrapped below, and
                        // the wrapped values are also written back to regionToDraw, so the hit
                        // tests and the next increment start from a valid index. Wrapping cycles
                        // rather than clamps: with 3 blocks, a stored 3 becomes 0 and a stored -1
                        // becomes 2. With an empty list the result is 0 or -1, but it is never
                        // used to index.
                        int axisBlockIndex = regionToDraw.AxisBlockIndex;
                        int centredBlockIndex = regionToDraw.CentredBlockIndex;
                        int alliedBlockIndex = regionToDraw.AlliedBlockIndex;

                        int axisGSUIndex = regionToDraw.AxisGSUIndex;
                        int alliedGSUIndex = regionToDraw.AlliedGSUIndex;

                        List<Block> alliedBlocks = gameStateInfo.GetRegionsAlliedBlockList((MapInfo.RegionID)regionToDraw.RegionID);
                        List<Block> axisBlocks = gameStateInfo.GetRegionsAxisBlockList((MapInfo.RegionID)regionToDraw.RegionID);
                        List<GroundSupportUnit> alliedGSUs = gameStateInfo.GetRegionsAlliedGSUList((MapInfo.RegionID)regionToDraw.RegionID);
                        List<GroundSupportUnit> axisGSUs = gameStateInfo.GetRegionsAxisGSUList((MapInfo.RegionID)regionToDraw.RegionID);

                        if ( gameStateInfo.RegionContainsABeachHead((MapInfo.RegionID)regionToDraw.RegionID))
                        {
                            Region region = MapInfo.GetRegion((MapInfo.RegionID)regionToDraw.RegionID);

                            if ( region.IsLandRegion())
                            {
                                // Beachhead colour: a German beachhead gets the Axis marker. Any
                                // other holder gets the Soviet marker in the eastern weather zone
                                // and the Western Allied marker everywhere else.
                                if (gameStateInfo.GetRegionBeachHeadCountry(region.RegionID) == MapInfo.CountryID.Germany)
                                    PlayingPieceGraphics.PaintAxisBeachHead(e.Graphics, regionToDraw.PointForBeachHead);
                                else
                                {
                                    if (((LandRegion)region).WeatherZone == MapInfo.weatherZone.easternZone)
                                        PlayingPieceGraphics.PaintSovietBeachHead(e.Graphics, regionToDraw.PointForBeachHead);
                                    else
                                        PlayingPieceGraphics.PaintWAlliesBeachHead(e.Graphics, regionToDraw.PointForBeachHead);

                                }
                            }
                        }
                        
                        // Make sure that the GUI index is not greater than the number of blocks
                        if (axisBlockIndex >= axisBlocks.Count)
                        {
                            axisBlockIndex = 0;
                            regionToDraw.AxisBlockIndex = 0;
                        }                        
                        else if ( axisBlockIndex < 0 )
                        {
                            // Going below zero lands on the last entry, so stepping back from the
                            // first block shows the last one.
                            axisBlockIndex = axisBlocks.Count-1;
                            regionToDraw.AxisBlockIndex = axisBlocks.Count-1;
                        }

                        if (alliedBlockIndex >= alliedBlocks.Count)
                        {
                            alliedBlockIndex = 0;
                            regionToDraw.AlliedBlockIndex = 0;
                        }
                        else if (alliedBlockIndex < 0)
                        {
                            alliedBlockIndex = alliedBlocks.Count-1;
                            regionToDraw.AlliedBlockIndex = alliedBlocks.Count - 1;
                        }

                        if (axisGSUIndex >= axisGSUs.Count)
                        {
                            axisGSUIndex = 0;
                            regionToDraw.AxisGSUIndex = 0;
                        }
                        else if (axisGSUIndex < 0)
                        {
                            axisGSUIndex = axisGSUs.Count-1;
                            regionToDraw.AxisGSUIndex = axisGSUs.Count - 1;
                        }

                        if (alliedGSUIndex >= alliedGSUs.Count)
                        {
                            alliedGSUIndex = 0;
                            regionToDraw.AlliedGSUIndex = 0;
                        }
                        else if (alliedGSUIndex < 0)
                        {
                            alliedGSUIndex = alliedGSUs.Count - 1;
                            regionToDraw.AlliedGSUIndex = alliedGSUs.Count - 1;
                        }

                        // Both sides present means a battle: Allied blocks go in contested slot 1
                        // and Axis blocks in slot 2, each showing the block at its stored index
                        // with the side's total count. The hide flags apply only while the battle
                        // is new.
                        if (axisBlocks.Count > 0 && alliedBlocks.Count > 0)
                        {
                            if (gameStateInfo.IsNewBattle((MapInfo.RegionID)regionToDraw.RegionID))
                            {
                                PlayingPieceGraphics.PaintBlock(e.Graphics, alliedBlocks[alliedBlockIndex], regionToDraw.PointForContestedBlocks1, alliedBlocks.Count, hideAlliedBlocks);
                                PlayingPieceGraphics.PaintBlock(e.Graphics, axisBlocks[axisBlockIndex], regionToDraw.PointForContestedBlocks2, axisBlocks.Count, hideAxisBlocks);
                            }
                            else
                            {
                                PlayingPieceGraphics.PaintBlock(e.Graphics, alliedBlocks[alliedBlockIndex], regionToDraw.PointForContestedBlocks1, alliedBlocks.Count, false);
                                PlayingPieceGraphics.PaintBlock(e.Graphics, axisBlocks[axisBlockIndex], regionToDraw.PointForContestedBlocks2, axisBlocks.Count, false);
                            }

                            DrawGSUList( e.Graphics, alliedGSUs, regionToDraw.PointForContestedGSU1, alliedGSUIndex );
                            DrawGSUList( e.Graphics, axisGSUs, regionToDraw.PointForContestedGSU2, axisGSUIndex );

                        }
                        else if (axisBlocks.Count > 0)
                        {
                            // One side only. Exactly two blocks are spread over both contested
                            // slots, each drawn with a count of 1. A single block sits centred.
                            // Three or more sit centred as one stack that shows CentredBlockIndex.
                            if (axisBlocks.Count <= 2)
                            {
                                if (axisBlocks.Count > 1)
                                {
                                    PlayingPieceGraphics.PaintBlock(e.Graphics, axisBlocks[0], regionToDraw.PointForContestedBlocks1, 1, hideAxisBlocks);
                                    PlayingPieceGraphics.PaintBlock(e.Graphics, axisBlocks[1], regionToDraw.PointForContestedBlocks2, 1, hideAxisBlocks);
                                    // Two Axis blocks fill both block slots, so the Axis GSUs go
                                    // to the second contested GSU point rather than the centre.
                                    DrawGSUList( e.Graphics, axisGSUs, regionToDraw.PointForContestedGSU2, axisGSUIndex );
                                }
                                else
                                {
                                    PlayingPieceGraphics.PaintBlock(e.Graphics, axisBlocks[0], regionToDraw.PointForCentredBlocks, axisBlocks.Count, hideAxisBlocks);
                                    DrawGSUList(e.Graphics, axisGSUs, regionToDraw.PointForCentredGSU, axisGSUIndex);
                                }

                            }
                            else
                            {
                                // Make sure that the GUI index is not greater than the number of blocks
                                if (centredBlockIndex >= axisBlocks.Count)
                                {
                                    centredBlockIndex = 0;
                                    regionToDraw.CentredBlockIndex = 0;
                                }
                                else if (centredBlockIndex < 0)
                                {
                                    centredBlockIndex = axisBlocks.Count-1;
                                    regionToDraw.CentredBlockIndex = axisBlocks.Count - 1;
                                }

                                PlayingPieceGraphics.PaintBlock(e.Graphics, axisBlocks[centredBlockIndex], regionToDraw.PointForCentredBlocks, axisBlocks.Count, hideAxisBlocks);
                                DrawGSUList(e.Graphics, axisGSUs, regionToDraw.PointForCentredGSU, axisGSUIndex);
                            }

                            // The other side's GSUs are still drawn at their contested point.
                            // DrawGSUList returns at once when the list is empty.
                            DrawGSUList(e.Graphics, alliedGSUs, regionToDraw.PointForContestedGSU1, alliedGSUIndex);
                        }
                        else if (alliedBlocks.Count > 0)
                        {
                            if (alliedBlocks.Count <= 2)
                            {
                                if (alliedBlocks.Count > 1)
                                {
                                    PlayingPieceGraphics.PaintBlock(e.Graphics, alliedBlocks[0], regionToDraw.PointForContestedBlocks1, 1, hideAlliedBlocks);
                                    PlayingPieceGraphics.PaintBlock(e.Graphics, alliedBlocks[1], regionToDraw.PointForContestedBlocks2, 1, hideAlliedBlocks);
                                    // Two Allied blocks fill both block slots, so the Allied GSUs
                                    // go to the first contested GSU point.
                                    DrawGSUList(e.Graphics, alliedGSUs, regionToDraw.PointForContestedGSU1, alliedGSUIndex);
                                }
                                else
                                {
                                    PlayingPieceGraphics.PaintBlock(e.Graphics, alliedBlocks[0], regionToDraw.PointForCentredBlocks, alliedBlocks.Count, hideAlliedBlocks);
                                    DrawGSUList(e.Graphics, alliedGSUs, regionToDraw.PointForCentredGSU, alliedGSUIndex);
                                }

                            }
                            else
                            {

                                // Make sure that the GUI index is not greater than the number of blocks
                                if (centredBlockIndex >= alliedBlocks.Count)
                                {
                                    centredBlockIndex = 0;
                                    // also update UI region while we're at it
                                    regionToDraw.CentredBlockIndex = 0;
                                }
                                else if (centredBlockIndex < 0)
                                {
                                    centredBlockIndex = alliedBlocks.Count-1;
                                    regionToDraw.CentredBlockIndex = alliedBlocks.Count - 1;
                                }

                                PlayingPieceGraphics.PaintBlock(e.Graphics, alliedBlocks[centredBlockIndex], regionToDraw.PointForCentredBlocks, alliedBlocks.Count, hideAlliedBlocks);
                                DrawGSUList(e.Graphics, alliedGSUs, regionToDraw.PointForCentredGSU, alliedGSUIndex);
                            }

                            // Axis GSUs in an Allied-held region are drawn at the second contested
                            // GSU point, where the GSU lookup expects them.
                            DrawGSUList(e.Graphics, axisGSUs, regionToDraw.PointForContestedGSU2, axisGSUIndex);
                        }
                        else if (alliedGSUs.Count > 0 && axisGSUs.Count == 0)
                            DrawGSUList(e.Graphics, alliedGSUs, regionToDraw.PointForCentredGSU, alliedGSUIndex);
                        else if (alliedGSUs.Count == 0 && axisGSUs.Count > 0)
                            DrawGSUList(e.Graphics, axisGSUs, regionToDraw.PointForCentredGSU, axisGSUIndex);
                        else if (alliedGSUs.Count > 0 && axisGSUs.Count > 0)
                        {
                            // Both sides have GSUs but no blocks: each side uses its own contested
                            // GSU point, as GetGSUListAtMousePoint assumes.
                            DrawGSUList(e.Graphics, alliedGSUs, regionToDraw.PointForContestedGSU1, alliedGSUIndex);
                            DrawGSUList(e.Graphics, axisGSUs, regionToDraw.PointForContestedGSU2, axisGSUIndex);
                        }
                        else if ( MapInfo.GetRegionOriginalCountryControl((MapInfo.RegionID)regionToDraw.RegionID) != gameStateInfo.GetRegionControl((MapInfo.RegionID)regionToDraw.RegionID) )
                        {
                            // An empty region whose controller differs from its original owner
                            // gets a control marker. France shows the British marker and Italy the
                            // German one; any other controller not listed in the switch gets no
                            // marker.
                            MapInfo.CountryID tmp = gameStateInfo.GetRegionControl((MapInfo.RegionID)regionToDraw.RegionID);

                            switch( tmp )
                            {
                                case( MapInfo.CountryID.GreatBritain ):
                                case( MapInfo.CountryID.Germany ):
                                case( MapInfo.CountryID.USA ):
                                case( MapInfo.CountryID.USSR ):
                                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, tmp, regionToDraw.PointForCentredBlocks, false);
                                    break;
                                case( MapInfo.CountryID.France ):
                                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.GreatBritain, regionToDraw.PointForCentredBlocks, false);
                                    break;
                                case( MapInfo.CountryID.Italy ):
                                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Germany, regionToDraw.PointForCentredBlocks, false);
                                    break;
                            }
                        }

                        // In the initial combat phases, a finished battle shows the done icon,
                        // which is checked before the new-battle icon. Both icons are centred on
                        // the region using battleIcon's size.
                        if (currentDisplayMode == displayMode.AxisInitialCombatPhase || currentDisplayMode == displayMode.AlliedInitialCombatPhase)
                        {
                            if (gameStateInfo.IsBattleDone((MapInfo.RegionID)regionToDraw.RegionID))
                                e.Graphics.DrawImage(battleDoneIcon, regionToDraw.PointCentre.X - battleIcon.Width / 2, regionToDraw.PointCentre.Y - battleIcon.Height / 2);
                            else if (gameStateInfo.IsNewBattle((MapInfo.RegionID)regionToDraw.RegionID))
                                e.Graphics.DrawImage(battleIcon, regionToDraw.PointCentre.X - battleIcon.Width / 2, regionToDraw.PointCentre.Y - battleIcon.Height / 2);
                        }

                    }

                    // Production modes: one mini special-action marker for each country that has
                    // spent an unlimited-replacement action in this region, laid out left to right
                    // from the centred block point.
                    if (currentDisplayMode == displayMode.AxisProduction || currentDisplayMode == displayMode.AlliedProduction)
                    {
                        Point tmpPoint = regionToDraw.PointForCentredBlocks;

                        List<MapInfo.CountryID> countriesAtStart = gameStateInfo.GetCountriesThatHaveSpentSAUnlimitedReplacement((MapInfo.RegionID)regionToDraw.RegionID);

                        foreach (MapInfo.CountryID atStartID in countriesAtStart)
                        {
                            MapInfo.CountryID tmp = atStartID;
                            PlayingPieceGraphics.PaintMiniTransparentSpecialActions(e.Graphics, tmp, tmpPoint);
                            tmpPoint.X += PlayingPieceGraphics.GetMiniTransparentSASize().Width;
                        }
                    }
                    else if (currentDisplayMode == displayMode.OperationalMovement || currentDisplayMode == displayMode.OperationalMovement )
                    {
                        // Operational movement: the same row of markers, for countries that spent
                        // a retreat-without-rear-guard action here.
                        Point tmpPoint = regionToDraw.PointForCentredBlocks;

                        List<MapInfo.CountryID> countriesFree = gameStateInfo.GetCountriesThatHaveSpentSARetreatFromCombatWithoutRearGuard((MapInfo.RegionID)regionToDraw.RegionID);

                        foreach (MapInfo.CountryID atStartID in countriesFree)
                        {
                            MapInfo.CountryID tmp = atStartID;
                            PlayingPieceGraphics.PaintMiniTransparentSpecialActions(e.Graphics, tmp, tmpPoint);
                            tmpPoint.X += PlayingPieceGraphics.GetMiniTransparentSASize().Width;
                        }
                    }

                    i++;
                }

                // The fleet location list is rebuilt while painting, so GetFleetPointAtMousePoint
                // always tests against the current frame.
                fleetPointLocations.Clear();
                // Baltic
                List<FleetPoint> fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.Germany, MapInfo.RegionID.BalticSea);
                // Each country and sea pair has its own anchor on the UISeaRegion, and only the
                // pairs drawn here appear. Point i goes to column i % FLEET_POINT_ROWS and row i /
                // FLEET_POINT_ROWS, with each step one marker size plus FLEET_POINT_GAP. With
                // FLEET_POINT_ROWS = 4, the sixth point (i = 5) lands at column 1, row 1.
                if (fleetList.Count > 0)
                {
                    // The sea region's UI object is cast to UISeaRegion because only that type
                    // carries the per-country fleet anchors.
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.BalticSea);
                    Point ptToDrawAt = regionToDraw.GermanfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        // Every drawn point is also recorded with its fleet point so that clicks
                        // can find it.
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height+ EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                // Soviet Baltic fleets use the Soviet anchor in the same sea, so the two navies do
                // not overlap.
                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.USSR, MapInfo.RegionID.BalticSea);
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.BalticSea);
                    Point ptToDrawAt = regionToDraw.SovietfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }
                
                // Atlatic
                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.Germany, MapInfo.RegionID.AtlanticOcean);
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.AtlanticOcean);
                    Point ptToDrawAt = regionToDraw.GermanfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.AtlanticOcean);
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.AtlanticOcean);
                    Point ptToDrawAt = regionToDraw.BritishfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.France, MapInfo.RegionID.AtlanticOcean);
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.AtlanticOcean);
                    Point ptToDrawAt = regionToDraw.FrenchfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }
                // Mediterrean

                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.GreatBritain, MapInfo.RegionID.MediteraneanSea);
                // Mediterranean: separate British, French and Italian anchors.
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.MediteraneanSea);
                    Point ptToDrawAt = regionToDraw.BritishfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.France, MapInfo.RegionID.MediteraneanSea);
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.MediteraneanSea);
                    Point ptToDrawAt = regionToDraw.FrenchfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.Italy, MapInfo.RegionID.MediteraneanSea);
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.MediteraneanSea);
                    Point ptToDrawAt = regionToDraw.ItalianfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                // Black
                fleetList = gameStateInfo.GetFleetPointList(MapInfo.CountryID.USSR, MapInfo.RegionID.BlackSea);
                // Black Sea: only Soviet fleets are drawn.
                if (fleetList.Count > 0)
                {
                    UISeaRegion regionToDraw = (UISeaRegion)europeEngulfedMapImage.GetUIRegion(MapInfo.RegionID.BlackSea);
                    Point ptToDrawAt = regionToDraw.SovietfleetDrawPoint;

                    for (i = 0; i < fleetList.Count; i++)
                    {
                        Point pt = new Point(ptToDrawAt.X + (i % EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Width + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP),
                            ptToDrawAt.Y + (i / EuropeEngulfedColourMappedUIImage.FLEET_POINT_ROWS) * (PlayingPieceGraphics.GetMarkerSize().Height + EuropeEngulfedColourMappedUIImage.FLEET_POINT_GAP));
                        PlayingPieceGraphics.PaintFleetPoint(e.Graphics, fleetList[i], pt);
                        fleetPointLocations.Add(new FleetPointLocations(pt, fleetList[i]));
                    }
                }

                // Frames the highlighted slot with a 3-pixel black rectangle of block size,
                // centred on that slot's point in the region stored by SetBlockHilight. Nothing is
                // drawn if the region has no UI object.
                if ( blockHighlight != blockHighlightType.None )
                {
                    UIRegion uiRegion = europeEngulfedMapImage.GetUIRegion(blockHilightRegionID);

                    if (uiRegion != null)
                    {
                        switch (blockHighlight)
                        {
                            case (blockHighlightType.Allied):
                                e.Graphics.DrawRectangle(new Pen(Color.Black, 3), uiRegion.PointForContestedBlocks1.X - PlayingPieceGraphics.GetBlockSize().Width / 2,
                                    uiRegion.PointForContestedBlocks1.Y - PlayingPieceGraphics.GetBlockSize().Height / 2, PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
                                break;
                            case (blockHighlightType.Axis):
                                e.Graphics.DrawRectangle(new Pen(Color.Black, 3), uiRegion.PointForContestedBlocks2.X - PlayingPieceGraphics.GetBlockSize().Width / 2,
                                    uiRegion.PointForContestedBlocks2.Y - PlayingPieceGraphics.GetBlockSize().Height / 2,PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
                                break;
                            case (blockHighlightType.Centre):
                                e.Graphics.DrawRectangle(new Pen(Color.Black, 3), uiRegion.PointForCentredBlocks.X - PlayingPieceGraphics.GetBlockSize().Width / 2,
                                    uiRegion.PointForCentredBlocks.Y - PlayingPieceGraphics.GetBlockSize().Height / 2, PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
                                break;


                        }
                    }
                }


                // Information-track boxes 0 to 30 inclusive. pointOffset and the start point are
                // reset for each box, so markers with equal values share a box without overlapping
                // one another.
                for (i = 0; i <= REMAININGWERPS_DISPLAY_Y1; i++)
                {

                    int pointOffset = 0;
                    Rectangle infoTrackRect = europeEngulfedMapImage.GetInformationTrackRect(i);

                    Point ptPointToDrawAt = new Point(infoTrackRect.X - PlayingPieceGraphics.GetMarkerSize().Width / 2, infoTrackRect.Y + PlayingPieceGraphics.GetMarkerSize().Height / 2);

                    // U-boat points above 30 reuse the track: a value of 45 lands in box 15 and
                    // switches to the 30-plus marker. A value of exactly 30 stays in box 30 with
                    // the normal marker.
                    if (gameStateInfo.GetGermanUBoatPoints() == i || gameStateInfo.GetGermanUBoatPoints() == i + REMAININGWERPS_DISPLAY_Y1)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);

                        if (gameStateInfo.GetGermanUBoatPoints() <= 30)
                            PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanUBoats, ptPointToDrawAt);
                        else
                            PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanUBoats30, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetGermanFlakLevel() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanFlak, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetGermanFighterPoints() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanFighter, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetGermanBomberPoints() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanBomber, ptPointToDrawAt);
                    }

                    // V1 and V2 markers appear only once their value is above zero. The other
                    // markers are drawn in box 0 as well.
                    if (gameStateInfo.GetGermanV1Points() == i && i > 0)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanV1, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetGermanV2Points() == i && i > 0)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.GermanV2, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetASWLevel() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.BritASW, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetWesternAlliedFlakLevel() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.BritishFlak, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetWesternAlliedFighterPoints() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.WAlliedFigtherPoints, ptPointToDrawAt);
                    }

                    if (gameStateInfo.GetWesternAlliedBomberPoints() == i)
                    {
                        GetNextPointToDrawInfoTrackMarkerAt(ref pointOffset, ref ptPointToDrawAt, infoTrackRect);
                        PlayingPieceGraphics.PaintInfoTrackMarker(e.Graphics, PlayingPieceGraphics.InfoTrackMarker.WAlliedBomberPoints, ptPointToDrawAt);
                    }
                }

                // The turn marker sits on the current date's box. The second argument tells the
                // painter whether it is the Allied player's turn.
                Point pointForTurnMarker = europeEngulfedMapImage.GetTurnMarkerPoint(gameStateInfo.GetCurrentGameDate());
                PlayingPieceGraphics.PaintTurnMarker(e.Graphics, pointForTurnMarker, gameStateInfo.GetCurrentGamePhase() == GameTurn.GamePhase.AlliedPlayerTurn);

                // Dates from which each country may next build fleets, flak or ASW. They are read
                // once so the loop below can compare every turn box against them.
                GameTurn.GameDate nextBritishFleetDate;
                GameTurn.GameDate nextFrenchFleetDate;
                GameTurn.GameDate nextGermanFleetDate;
                GameTurn.GameDate nextItalianFleetDate;
                GameTurn.GameDate nextUSFleetDate;
                GameTurn.GameDate nextUSSRFleetDate;
                GameTurn.GameDate nextGermanFlakDate;
                GameTurn.GameDate nextBritFlakDate;
                GameTurn.GameDate nextASWDate;

                nextBritishFleetDate = gameStateInfo.GetNextFleetAllowed(MapInfo.CountryID.GreatBritain);
                nextFrenchFleetDate = gameStateInfo.GetNextFleetAllowed(MapInfo.CountryID.France);
                nextGermanFleetDate = gameStateInfo.GetNextFleetAllowed(MapInfo.CountryID.Germany);
                nextItalianFleetDate = gameStateInfo.GetNextFleetAllowed(MapInfo.CountryID.Italy);
                nextUSFleetDate = gameStateInfo.GetNextFleetAllowed(MapInfo.CountryID.USA);
                nextUSSRFleetDate = gameStateInfo.GetNextFleetAllowed(MapInfo.CountryID.USSR);
                nextGermanFlakDate = gameStateInfo.GetNextFlakAllowed(MapInfo.CountryID.Germany);
                nextBritFlakDate = gameStateInfo.GetNextFlakAllowed(MapInfo.CountryID.GreatBritain);
                nextASWDate = gameStateInfo.GetNextASWAllowed();

                // Build-restriction markers stack upward on each turn box. On the current date the
                // first slot is left free for the turn marker, and each marker drawn moves the
                // next one up by one marker height. JanFeb46 has no box and is skipped.
                foreach (GameTurn.GameDate date in Enum.GetValues(typeof(GameTurn.GameDate)))
                {
                    if (date != GameTurn.GameDate.JanFeb46)
                    {
                        int heightOfRestrictionMarker = PlayingPieceGraphics.GetBuildRestrictionMarkerSize().Height;
                        Point pointtoPaint = europeEngulfedMapImage.GetTurnMarkerPoint(date);

                        if (date == gameStateInfo.GetCurrentGameDate())
                        {
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }


                        if (date == nextBritishFleetDate)
                        {
                            PlayingPieceGraphics.PaintNextFleetAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.GreatBritain);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextFrenchFleetDate)
                        {
                            PlayingPieceGraphics.PaintNextFleetAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.France);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextGermanFleetDate)
                        {
                            PlayingPieceGraphics.PaintNextFleetAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.Germany);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextItalianFleetDate)
                        {
                            PlayingPieceGraphics.PaintNextFleetAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.Italy);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextUSFleetDate)
                        {
                            PlayingPieceGraphics.PaintNextFleetAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.USA);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextUSSRFleetDate)
                        {
                            PlayingPieceGraphics.PaintNextFleetAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.USSR);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextGermanFlakDate)
                        {
                            PlayingPieceGraphics.PaintNextFlakAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.Germany);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextBritFlakDate)
                        {
                            PlayingPieceGraphics.PaintNextFlakAllowed(e.Graphics, pointtoPaint, MapInfo.CountryID.GreatBritain);
                            pointtoPaint.Y -= heightOfRestrictionMarker;
                        }
                        if (date == nextASWDate)
                        {
                            // The ASW marker is drawn last in the stack, so nothing is placed
                            // above it and no further move is needed.
                            PlayingPieceGraphics.PaintNextASWAllowed(e.Graphics, pointtoPaint);
                        }
                    }
                }

                // Weather markers for the three weather zones, drawn at fixed map points supplied
                // by the image class.
                PlayingPieceGraphics.PaintWeatherMarker(e.Graphics, gameStateInfo.GetCurrentWesternWeather(), EuropeEngulfedColourMappedUIImage.westernWeatherMarkerPoint);
                PlayingPieceGraphics.PaintWeatherMarker(e.Graphics, gameStateInfo.GetCurrentEasternWeather(), EuropeEngulfedColourMappedUIImage.easternWeatherMarkerPoint);
                PlayingPieceGraphics.PaintWeatherMarker(e.Graphics, gameStateInfo.GetCurrentSouthernWeather(), EuropeEngulfedColourMappedUIImage.southernWeatherMarkerPoint);

                // Operational moves are drawn as translucent red Bezier curves between centred
                // block points. Only MovePieceOperationalMove entries are drawn.
                if (currentDisplayMode == displayMode.OperationalMovement)
                {
                    foreach (OperationalMove move in listOfInitialOpsMoves)
                    {
                        if (move is MovePieceOperationalMove)
                        {
                            MovePieceOperationalMove moveToDisplay = (MovePieceOperationalMove)move;
                            UIRegion regionFrom = europeEngulfedMapImage.GetUIRegion(moveToDisplay.RegionMovedFrom);
                            UIRegion regionTo = europeEngulfedMapImage.GetUIRegion(moveToDisplay.RegionMovedTo);

                            // Use bezier curves to make them look different
                            Point controlPoint1, controlPoint2;

                            // Control points sit at one third and two thirds of the straight line,
                            // pushed sideways by 0.3 of the larger span. Mostly horizontal moves
                            // bulge downward: from (100,100) to (400,160), dx 300 exceeds dy 60,
                            // giving control points (200,210) and (300,230). Mostly vertical moves
                            // bulge right by 0.3 of the vertical span. The integer division by 3
                            // happens before the multiplication by 2.
                            if (Math.Abs(regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) > Math.Abs(regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y))
                            {
                                controlPoint1 = new Point(regionFrom.PointForCentredBlocks.X - (regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) / 3,
                                    regionFrom.PointForCentredBlocks.Y - (regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y) / 3 + (int)(Math.Abs(regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) * BEZIERCURVATURE));
                                controlPoint2 = new Point(regionFrom.PointForCentredBlocks.X - (regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) / 3 * 2,
                                    regionFrom.PointForCentredBlocks.Y - (regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y) / 3 * 2 + (int)(Math.Abs(regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) * BEZIERCURVATURE));
                            }
                            else      
                            {

                                    controlPoint1 = new Point(regionFrom.PointForCentredBlocks.X - (regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) / 3+ (int)(Math.Abs(regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y) * BEZIERCURVATURE),
                                        regionFrom.PointForCentredBlocks.Y - (regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y) / 3); 
                                    controlPoint2 = new Point(regionFrom.PointForCentredBlocks.X - (regionFrom.PointForCentredBlocks.X - regionTo.PointForCentredBlocks.X) / 3 * 2+ (int)(Math.Abs(regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y) * BEZIERCURVATURE),
                                  regionFrom.PointForCentredBlocks.Y - (regionFrom.PointForCentredBlocks.Y - regionTo.PointForCentredBlocks.Y) / 3 * 2);
                            }
                            e.Graphics.DrawBezier(new Pen(Color.FromArgb(128, Color.Red), 10), regionFrom.PointForCentredBlocks, controlPoint1, controlPoint2, regionTo.PointForCentredBlocks);
                        }
                    }
                }


                // The tray positions are cleared and re-recorded in piece order on every paint,
                // which keeps them aligned index for index with listOfPlayingPiecesToDeploy.
                if (currentDisplayMode == displayMode.DeployNewCountry)
                {
                    listPointsAtWhichPlayingPiecesToDeployAreShown.Clear();


                    Point pointToDrawAt = new Point(5, 5);
                    foreach (PlayingPiece piece in listOfPlayingPiecesToDeploy)
                    {
                        // Each piece is drawn into its own block-sized bitmap, centred in it.
                        // Every pixel that is not fully transparent then gets alpha 128, so the
                        // tile is half see-through. GSUs and blocks differ only in the painter
                        // used, and any piece that is not a GSU is cast to Block.
                        if (piece is GroundSupportUnit)
                        {
                            Bitmap bitmap = new Bitmap(PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
                            Graphics tmpGraphics = Graphics.FromImage(bitmap);

                            PlayingPieceGraphics.PaintGSU(tmpGraphics, (GroundSupportUnit)piece, new Point(PlayingPieceGraphics.GetBlockSize().Width / 2, PlayingPieceGraphics.GetBlockSize().Height / 2));
                            // Now make it transparent
                            for (i = 0; i < bitmap.Width; i++)
                            {
                                for (int j = 0; j < bitmap.Height; j++)
                                {
                                    if (bitmap.GetPixel(i, j).A != 0)
                                    {
                                        bitmap.SetPixel(i, j, Color.FromArgb(128, bitmap.GetPixel(i, j)));
                                    }
                                }
                            }

                            // Adding the scroll offsets cancels the view translation, so the tray
                            // stays at the top left of the view as the map scrolls. The unscrolled
                            // point is the one recorded for hit testing.
                            e.Graphics.DrawImage(bitmap, pointToDrawAt.X + currentHScroll, pointToDrawAt.Y + currentVScroll);
                            listPointsAtWhichPlayingPiecesToDeployAreShown.Add(pointToDrawAt);
                        }
                        else
                        {
                            Bitmap bitmap = new Bitmap(PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
                            Graphics tmpGraphics = Graphics.FromImage(bitmap);

                            PlayingPieceGraphics.PaintBlock(tmpGraphics, (Block)piece, new Point(PlayingPieceGraphics.GetBlockSize().Width / 2, PlayingPieceGraphics.GetBlockSize().Height / 2), 1, false);
                            // Now make it transparent
                            for (i = 0; i < bitmap.Width; i++)
                            {
                                for (int j = 0; j < bitmap.Height; j++)
                                {
                                    if (bitmap.GetPixel(i, j).A != 0)
                                    {
                                        bitmap.SetPixel(i, j, Color.FromArgb(128, bitmap.GetPixel(i, j)));
                                    }
                                }
                            }

                            e.Graphics.DrawImage(bitmap, pointToDrawAt.X + currentHScroll, pointToDrawAt.Y + currentVScroll);
                            listPointsAtWhichPlayingPiecesToDeployAreShown.Add(pointToDrawAt);
                        }

                        // Tiles advance by a block width plus the gap and wrap when the next tile
                        // would pass the control width. With 50-pixel blocks in a 200-pixel
                        // control, x runs 5, 65, 125; the next step to 185 + 50 exceeds 200, so it
                        // wraps to x = 5 one row down.
                        pointToDrawAt.X = pointToDrawAt.X + DEPLOY_START_POINT_GAP + PlayingPieceGraphics.GetBlockSize().Width;
                        if ( pointToDrawAt.X + PlayingPieceGraphics.GetBlockSize().Width > this.Size.Width)
                        {
                            pointToDrawAt.X = DEPLOY_START_POINT_X;
                            pointToDrawAt.Y = pointToDrawAt.Y+DEPLOY_START_POINT_GAP+PlayingPieceGraphics.GetBlockSize().Height;
                        }
                    }
                }

                // Outside AxisProduction, each country with special actions left gets a
                // translucent marker and its count at a fixed map point. Countries with zero
                // actions are skipped.
                if (currentDisplayMode != displayMode.AxisProduction)
                {
                    int germanSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.Germany);
                    int italianStartSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.Italy);
                    int ukSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.GreatBritain);
                    int frenchSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.France);
                    int ussrSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.USSR);
                    int usSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.USA);
                    int polishSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.Poland);
                    int yugoslavianSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.Yugoslavia);
                    int spanisSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.Spain);
                    int turkishSA = gameStateInfo.GetNumSpecialActions(MapInfo.CountryID.Turkey);

                    if (germanSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.Germany);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Germany, pt);
                        // The count is drawn a quarter of a block height below the marker point,
                        // in half-transparent black.
                        e.Graphics.DrawString(germanSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (italianStartSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.Italy);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Italy, pt);
                        e.Graphics.DrawString(italianStartSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (ukSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.GreatBritain);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.GreatBritain, pt);
                        e.Graphics.DrawString(ukSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (frenchSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.France);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.France, pt);
                        e.Graphics.DrawString(frenchSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (ussrSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.USSR);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.USSR, pt);
                        e.Graphics.DrawString(ussrSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (usSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.USA);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.USA, pt);
                        e.Graphics.DrawString(usSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (polishSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.Poland);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Poland, pt);
                        e.Graphics.DrawString(polishSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (yugoslavianSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.Yugoslavia);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Yugoslavia, pt);
                        e.Graphics.DrawString(yugoslavianSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (spanisSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.Spain);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Spain, pt);
                        e.Graphics.DrawString(spanisSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }
                    if (turkishSA > 0)
                    {
                        Point pt = UIRegion.GetUIPointForSpecialAction(MapInfo.CountryID.Turkey);
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Turkey, pt);
                        e.Graphics.DrawString(turkishSA.ToString(), new Font("Arial", 25), new SolidBrush(Color.FromArgb(128, Color.Black)), new PointF(pt.X, pt.Y + PlayingPieceGraphics.GetBlockSize().Height / 4));
                    }


                }

                // A value of Germany means no minor step marker. Any other country gets the marker
                // at the centre of its capital region.
                if (gameStateInfo.GetAxisMinorStepMarker() != MapInfo.CountryID.Germany)
                {
                    MapInfo.RegionID regionID = MapInfo.GetCountryCapitalRegion(gameStateInfo.GetAxisMinorStepMarker());
                    UIRegion regionToDraw = europeEngulfedMapImage.GetUIRegion(regionID);
                    PlayingPieceGraphics.PaintAxisMinorStepMarker(e.Graphics, regionToDraw.PointCentre);
                }

                // Identity transform: the header overlays and messages below are placed in screen
                // pixels.
                e.Graphics.Transform = new Matrix();

                // Axis production header. Row one shows control markers with the WERPs still
                // available, row two shows special actions. The German column sits 120 pixels left
                // of centre and the Italian column at the centre; the Italian column is left out
                // once Italy is conquered.
                if (currentDisplayMode == displayMode.AxisProduction)
                {
                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Germany, new Point(Width / 2 - 120, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(currentGermanWERPProduction.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Red)), new PointF(Width / 2 - 100, DEPLOY_START_POINT_GAP));

                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.Italy))
                    {
                        PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Italy, new Point(Width / 2, REMAININGWERPS_DISPLAY_Y1), true);
                        e.Graphics.DrawString(currentItalianWERPProduction.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Green)), new PointF(Width / 2 + 20, DEPLOY_START_POINT_GAP));
                    }

                    PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Germany, new Point(Width / 2 - 120, REMAININGWERPS_DISPLAY_Y2));
                    e.Graphics.DrawString(currentGermanSpecialActions.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Red)), new PointF(Width / 2 - 90, 70));

                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.Italy))
                    {
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.Italy, new Point(Width / 2, REMAININGWERPS_DISPLAY_Y2));
                        e.Graphics.DrawString(currentItalianSpecialActions.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Green)), new PointF(Width / 2 + 30, 70));
                    }

                   }
                else if (currentDisplayMode == displayMode.AlliedProduction)
                {
                    // Allied header columns step 120 pixels right from 120 left of centre:
                    // Britain, France, USSR, USA. Conquered nations are left out. The USSR's WERPs
                    // are also hidden in NovDev39, and the USA appears only once at war.
                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.GreatBritain))
                    {
                        PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.GreatBritain, new Point(Width / 2 - 120, REMAININGWERPS_DISPLAY_Y1), true);
                        e.Graphics.DrawString(currentUKWERPProduction.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Blue)), new PointF(Width / 2 - 100, DEPLOY_START_POINT_GAP));
                    }

                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.France))
                    {
                        PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.France, new Point(Width / 2, REMAININGWERPS_DISPLAY_Y1), true);
                        e.Graphics.DrawString(currentFrenchWERPProduction.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.LightBlue)), new PointF(Width / 2 + 20, DEPLOY_START_POINT_GAP));
                    }

                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.USSR) && gameStateInfo.GetCurrentGameDate() != GameTurn.GameDate.NovDev39)
                    {
                        PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.USSR, new Point(Width / 2 + 120, REMAININGWERPS_DISPLAY_Y1), true);
                        e.Graphics.DrawString(currentUSSRWERPProduction.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkRed)), new PointF(Width / 2 + 140, DEPLOY_START_POINT_GAP));
                    }

                    if (gameStateInfo.IsNationAtWar(MapInfo.CountryID.USA))
                    {
                        PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.USA, new Point(Width / 2 + 240, REMAININGWERPS_DISPLAY_Y1), true);
                        e.Graphics.DrawString(currentUSWERPProduction.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkGreen)), new PointF(Width / 2 + 280, DEPLOY_START_POINT_GAP));
                    }

                    // Start of Special Actions

                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.GreatBritain))
                    {
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.GreatBritain, new Point(Width / 2 - 120, REMAININGWERPS_DISPLAY_Y2));
                        e.Graphics.DrawString(currentUKSpecialActions.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Blue)), new PointF(Width / 2 - 90, 70));
                    }

                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.France))
                    {
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.France, new Point(Width / 2, REMAININGWERPS_DISPLAY_Y2));
                        e.Graphics.DrawString(currentFrenchSpecialActions.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.LightBlue)), new PointF(Width / 2 + 30, 70));
                    }

                    // Soviet special actions are shown without the NovDev39 exclusion applied to
                    // Soviet WERPs.
                    if (!gameStateInfo.IsNationConquered(MapInfo.CountryID.USSR))
                    {
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.USSR, new Point(Width / 2 + 120, REMAININGWERPS_DISPLAY_Y2));
                        e.Graphics.DrawString(currentUSSRSpecialActions.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkRed)), new PointF(Width / 2 + 150, 70));
                    }

                    if (gameStateInfo.IsNationAtWar(MapInfo.CountryID.USA))
                    {
                        PlayingPieceGraphics.PaintTransparentSpecialActions(e.Graphics, MapInfo.CountryID.USA, new Point(Width / 2 + 240, REMAININGWERPS_DISPLAY_Y2));
                        e.Graphics.DrawString(currentUSSpecialActions.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkGreen)), new PointF(Width / 2 + 270, 70));
                    }

                    // The conscription label and its number are drawn separately, at fixed offsets
                    // on a third row at y = 130.
                    if (currentUSSREmergencyConscription > 0)
                    {
                        e.Graphics.DrawString("Emergency Conscription: ", new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkRed)), new PointF(Width / 2 - 180, 130));
                        e.Graphics.DrawString(currentUSSREmergencyConscription.ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkRed)), new PointF(Width / 2 + 260, 130));
                    }

                }

                // Strat-move overlays show each country's remaining strategic moves from the game
                // state. Any reductions from strategic warfare or Overlord are added as text rows
                // below.
                if (currentDisplayMode == displayMode.AxisStratMove)
                {
                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Germany, new Point(Width / 2 - 120, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(gameStateInfo.GetNumStratMovesForCountry(MapInfo.CountryID.Germany).ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Red)), new PointF(Width / 2 - 100, DEPLOY_START_POINT_GAP));

                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.Italy, new Point(Width / 2, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(gameStateInfo.GetNumStratMovesForCountry(MapInfo.CountryID.Italy).ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Green)), new PointF(Width / 2 + 20, DEPLOY_START_POINT_GAP));
           
                    if ( gameStateInfo.GetGermanStratWarfareEffectOnStratMoves() > 0 )
                        e.Graphics.DrawString("Strat Move Limited by Rail Interdiction: "+gameStateInfo.GetGermanStratWarfareEffectOnStratMoves(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Red)), new PointF(Width / 2 - 100, 70));
                    if ( gameStateInfo.GetOperationOverlordEffect() > 0 )
                        e.Graphics.DrawString("Strat Move Limited by Operation Overlord: "+gameStateInfo.GetOperationOverlordEffect(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.Red)), new PointF(Width / 2 - 100, 130));
                }
                else if (currentDisplayMode == displayMode.AlliedStratMove)
                {
                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.GreatBritain, new Point(Width / 2 - 120, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(gameStateInfo.GetNumStratMovesForCountry(MapInfo.CountryID.GreatBritain).ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkBlue)), new PointF(Width / 2 - 100, DEPLOY_START_POINT_GAP));

                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.France, new Point(Width / 2, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(gameStateInfo.GetNumStratMovesForCountry(MapInfo.CountryID.France).ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.LightBlue)), new PointF(Width / 2 + 20, DEPLOY_START_POINT_GAP));

                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.USSR, new Point(Width / 2 + 120, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(gameStateInfo.GetNumStratMovesForCountry(MapInfo.CountryID.USSR).ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkRed)), new PointF(Width / 2 + 140, DEPLOY_START_POINT_GAP));

                    PlayingPieceGraphics.PaintControlMarker(e.Graphics, MapInfo.CountryID.USA, new Point(Width / 2 + 240, REMAININGWERPS_DISPLAY_Y1), true);
                    e.Graphics.DrawString(gameStateInfo.GetNumStratMovesForCountry(MapInfo.CountryID.USA).ToString(), new Font("Arial", 30), new SolidBrush(Color.FromArgb(100, Color.DarkGreen)), new PointF(Width / 2 + 260, DEPLOY_START_POINT_GAP));

                    if (gameStateInfo.GetWAlliesStratWarfareEffectOnStratMoves() > 0)
                        e.Graphics.DrawString("Western Allied Strat Moves Limited by U-Boat Warfare: " + gameStateInfo.GetWAlliesStratWarfareEffectOnStratMoves(), new Font("Arial", 20), new SolidBrush(Color.FromArgb(100, Color.DarkBlue)), new PointF(Width / 2 - 350, 70));
                }

                // Fading messages are drawn top to bottom from y = 5, one font height per row,
                // each clipped to the control width. Rules messages use dark red and network
                // messages dark green, with the message's current alpha.
                if ( fadingMessages.Count > 0 )
                {
                    int yPointToWriteFadingMessageAt = 5;
    

                    foreach (FadingMessage message in fadingMessages)
                    {
                        if (message.messageType == fadingMessageType.rules)
                            fadingMessageBrush.Color = Color.FromArgb(message.fadingMessageAlpha, Color.DarkRed);
                        else if (message.messageType == fadingMessageType.networkmessage)
                            fadingMessageBrush.Color = Color.FromArgb(message.fadingMessageAlpha, Color.DarkGreen);
                    
                        e.Graphics.DrawString(message.message, fadingMessageFont, fadingMessageBrush, new RectangleF(5, yPointToWriteFadingMessageAt, Width-5, fadingMessageFont.Height));
                        yPointToWriteFadingMessageAt+= fadingMessageFont.Height;
                    }
                }
            }
        }

        /// <summary>
        /// Steps one enum value through ScaleLevel, which ignores steps past either end and
        /// rebuilds the transform. Neither method repaints.
        /// </summary>
        public void ZoomIn()
        {
            ScaleLevel = (scaleLevel)(ScaleLevel + 1);
        }

        public void ZoomOut()
        {
            ScaleLevel = (scaleLevel)(ScaleLevel - 1);
        }

        /// <summary>
        /// Maps a click through the inverted view transform and returns the UIRegion at that map
        /// point.
        /// </summary>
        public UIRegion GetUIRegionClicked(int mouseX, int mouseY)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mouseX, mouseY) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            return europeEngulfedMapImage.GetUIRegion(points[0].X, points[0].Y);
        }

        /// <summary>
        /// Steps the block display index for the slot under the mouse. The block lists come from
        /// blockHilightRegionID, so SetBlockHilight should have run for the same point first. It
        /// then repaints, and OnPaint wraps the new index into range.
        /// </summary>
        public void IncrementUIBlockIndex(int mouseX, int mouseY, bool bDecrement)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mouseX, mouseY) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            List<Block> alliedBlockList = gameStateInfo.GetRegionsAlliedBlockList(blockHilightRegionID);
            List<Block> axisBlockList = gameStateInfo.GetRegionsAxisBlockList(blockHilightRegionID);
            europeEngulfedMapImage.SetBlockDisplayIndex(points[0], PlayingPieceGraphics.GetBlockSize(), alliedBlockList, axisBlockList, bDecrement);
            Invalidate();
        }

        /// <summary>
        /// Steps the GSU display index for the stack under the mouse; only land regions take part.
        /// RegionID is overwritten by a successful region hit test before any list is read. The
        /// repaint then wraps the new index.
        /// </summary>
        public void IncrementUIGSUIndex(int mouseX, int mouseY, bool bDecrement)
        {

            MapInfo.RegionID RegionID = MapInfo.RegionID.Alexandria;
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mouseX, mouseY) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);
            if (europeEngulfedMapImage.IsMouseOverRegion(ref RegionID, points[0]))
            {
                if (MapInfo.IsLandRegion(RegionID))
                {
                    List<GroundSupportUnit> alliedGSUList = gameStateInfo.GetRegionsAlliedGSUList(RegionID);
                    List<GroundSupportUnit> axisGSUList = gameStateInfo.GetRegionsAxisGSUList(RegionID);
                    List<Block> alliedBlockList = gameStateInfo.GetRegionsAlliedBlockList(RegionID);
                    List<Block> axisBlockList = gameStateInfo.GetRegionsAxisBlockList(RegionID);
                    europeEngulfedMapImage.SetGSUDisplayIndex(points[0], PlayingPieceGraphics.GetGSUSize(), alliedGSUList, axisGSUList, alliedBlockList, axisBlockList,bDecrement);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets the highlight kind for the slot under the mouse, using the same ownership rules as
        /// painting. The centre slot is chosen when one side alone has 1 or 3 or more blocks. Slot
        /// 1 or 2 is chosen when either side has exactly two blocks or both sides have blocks. The
        /// method returns at the first match, and only the fall-through path reaches Invalidate.
        /// When nothing matches, the previous highlight kind stays.
        /// </summary>
        public void SetBlockHilight(int mouseX, int mouseY)
        {

            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;
            points = new Point[] { new Point(mouseX, mouseY) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);
            if (europeEngulfedMapImage.IsMouseOverCentredBlocks(ref blockHilightRegionID, points[0], PlayingPieceGraphics.GetBlockSize()))
            {
                List<Block> alliedBlockList = gameStateInfo.GetRegionsAlliedBlockList(blockHilightRegionID);
                List<Block> axisBlockList = gameStateInfo.GetRegionsAxisBlockList(blockHilightRegionID);

                if ((alliedBlockList.Count > 0 && alliedBlockList.Count !=2 && axisBlockList.Count == 0) || (alliedBlockList.Count == 0 && (axisBlockList.Count > 0 && axisBlockList.Count !=2)))
                {
                    blockHighlight = blockHighlightType.Centre;
                    return;
                }
            }

            if (europeEngulfedMapImage.IsMouseOverContestedBlocks1(ref blockHilightRegionID, points[0], PlayingPieceGraphics.GetBlockSize()))
            {
                List<Block> alliedBlockList = gameStateInfo.GetRegionsAlliedBlockList(blockHilightRegionID);
                List<Block> axisBlockList = gameStateInfo.GetRegionsAxisBlockList(blockHilightRegionID);

                if (alliedBlockList.Count == 2 || axisBlockList.Count == 2 || (axisBlockList.Count > 0 && alliedBlockList.Count>0))
                {
                    blockHighlight = blockHighlightType.Allied;
                    return;
                }
            }

            if (europeEngulfedMapImage.IsMouseOverContestedBlocks2(ref blockHilightRegionID, points[0], PlayingPieceGraphics.GetBlockSize()))
            {
                List<Block> alliedBlockList = gameStateInfo.GetRegionsAlliedBlockList(blockHilightRegionID);
                List<Block> axisBlockList = gameStateInfo.GetRegionsAxisBlockList(blockHilightRegionID);

                if (alliedBlockList.Count == 2 || axisBlockList.Count == 2 || (axisBlockList.Count > 0 && alliedBlockList.Count > 0))
                    blockHighlight = blockHighlightType.Axis;
            }
            Invalidate();

        }

        /// <summary>
        /// Clears the highlight frame and repaints.
        /// </summary>
        public void UnSetBlockHilight()
        {
            blockHighlight = blockHighlightType.None;
            Invalidate();
        }

        /// <summary>
        /// Tooltip text for a turn box. It returns "" outside any box; otherwise the date's name,
        /// followed by a newline and the table text when the date is listed there.
        /// </summary>
        public string GetGameDateInfoAtPoint(Point ptPoint)
        {
            Matrix invertedTransform = europeEngulfedMapTransform.Clone();
            Point[] points;

            points = new Point[] { new Point(ptPoint.X, ptPoint.Y) };
            invertedTransform.Invert();
            invertedTransform.TransformPoints(points);

            // The initial value only satisfies the ref parameter; the date lookup replaces it when
            // the point is on a turn box.
            GameTurn.GameDate date = GameTurn.GameDate.NovDev39;

            if (europeEngulfedMapImage.GetGameDateAtPoint(ref date, points[0]))
            {
                string toReturn = GameTurn.GameDateToString(date);

                foreach( GameDateInfo tmp in gameDateInfoTable)
                {
                    if ( tmp.gameDate == date )
                    {
                        toReturn += "\n";
                        toReturn += tmp.info;
                        return toReturn;
                    }
                }
                    return toReturn;
            }
            else
                return "";
        }
    }
}
