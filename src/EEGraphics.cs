/*
 * Holds the map, piece, marker and dice images as public static Bitmap fields and fills them in
 * one pass. InitialisePlayingPieceGraphics picks a bitmap folder from two settings and reads each
 * BMP file by name from it. Most images then have pure white made transparent so they can be drawn
 * over other images. Control and special-action markers also get a faded copy whose visible pixels
 * are given a fixed alpha. The fields are null until that method has run, so it has to be called
 * before any code reads them; after a false return some or all of them may still be unset.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.IO;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Static holder with no instance state: every field is public, static and writable, so it is
    /// read as EEGraphics.Name and shared across the whole process. Assigning a new Bitmap to a
    /// field changes what every later reader of that field gets.
    /// </summary>
    public class EEGraphics
    {
        /// <summary>
        /// Minor-nation unit faces. Each one is loaded from the BMP file of the same name and has
        /// its white pixels made transparent, so only the drawn piece is left when it is painted
        /// over something else.
        /// </summary>
        public static Bitmap Bulg2StepInf;
        public static Bitmap Fin2StepInf;
        public static Bitmap Fin3StepInf;
        public static Bitmap Fin4StepInf;
        public static Bitmap Hung2StepInf;
        public static Bitmap Hung3StepInf;
        public static Bitmap Rum2StepArmor;
        public static Bitmap Rum2StepInf;
        public static Bitmap Rum3StepInf;

        /// <summary>
        /// Minor 1Step backing
        /// </summary>
        public static Bitmap AxisMinorBlockBacking;
        /// <summary>
        /// Minor 2Step backing
        /// </summary>
        public static Bitmap AxisMultMinorBlockBacking;

        /// <summary>
        /// Minor Piece Hidden
        /// </summary>
        public static Bitmap AxisMinorHiddenBlock;

        /// <summary>
        /// British unit faces, loaded from BMP files that match the field names, with white keyed
        /// out to transparent like the other unit faces.
        /// </summary>
        public static Bitmap British1StepMilitia;
        public static Bitmap British2StepAirBorne;
        public static Bitmap British2StepMilitia;
        public static Bitmap British3StepAirBorne;
        public static Bitmap British3StepArmor;
        public static Bitmap British3StepInf;
        public static Bitmap British4StepArmor;
        public static Bitmap British4StepInf;
        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap BritishBlockBacking;
        /// <summary>
        /// The three British GSU variants. Each is loaded from the file of the same name, with
        /// white made transparent.
        /// </summary>
        public static Bitmap BritishGSUDogfight;
        public static Bitmap BritishGSUGroundSupport;
        public static Bitmap BritishGSUMini;
        /// <summary>
        /// 2Step backing
        /// </summary>
        public static Bitmap BritishMultBlockBacking;
        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap BritishHiddenBlock;
        /// <summary>
        /// Fleet images that are loaded exactly as stored, with no MakeTransparent call, so their
        /// white pixels draw as solid white. The two source files are USBritishFleetPoint.bmp and
        /// USBritishFleetPointWOutTrans.bmp.
        /// </summary>
        public static Bitmap USBritishFleetPoint;
        public static Bitmap USBritishFleetPointWOutTrans;

        /// <summary>
        /// French unit faces. Each comes from the same-named BMP, with white keyed to transparent.
        /// </summary>
        public static Bitmap French2StepArmor;
        public static Bitmap French2StepInf;
        public static Bitmap French3StepArmor;
        public static Bitmap French3StepInf;
        public static Bitmap French4StepInf;
        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap FrenchBlockBacking;
        /// <summary>
        /// French GSU images, loaded by matching file name, with white made transparent.
        /// </summary>
        public static Bitmap FrenchGSUDogfight;
        public static Bitmap FrenchGSUGroundSupport;
        public static Bitmap FrenchGSUMini;
        /// <summary>
        /// 2Step backing
        /// </summary>
        public static Bitmap FrenchMultBlockBacking;
        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap FrenchHiddenBlock;
        /// <summary>
        /// French fleet images. Like every FleetPoint pair, they skip MakeTransparent and keep
        /// their white background opaque.
        /// </summary>
        public static Bitmap FrenchFleetPoint;
        public static Bitmap FrenchFleetPointWOutTrans;

        /// <summary>
        /// The two fields spelled Geman… are filled from German4StepEliteInf.bmp and
        /// German4StepInf.bmp. A search by file name will therefore not lead to these fields.
        /// </summary>
        public static Bitmap Geman4StepEliteInf;
        public static Bitmap Geman4StepInf;
        public static Bitmap German1StepMilitia;
        public static Bitmap German2StepAirBorne;
        public static Bitmap German2StepCavalry;
        public static Bitmap German2StepInf;
        public static Bitmap German2StepMilitia;
        public static Bitmap German3StepAirBorne;
        public static Bitmap German3StepArmor;
        public static Bitmap German3StepEliteArmor;
        public static Bitmap German3StepInf;
        public static Bitmap German4StepArmor;
        public static Bitmap German4StepEliteArmor;

        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap GermanBlockBacking;
        /// <summary>
        /// 1Step elite backing
        /// </summary>
        public static Bitmap GermanEliteBlockBacking;

        /// <summary>
        /// Filled from GermanGSUDogFight.bmp with a capital F, in both the field and the file. The
        /// British, French, Soviet and US fields spell it Dogfight.
        /// </summary>
        public static Bitmap GermanGSUDogFight;

        public static Bitmap GermanGSUGroundSupport;
        public static Bitmap GermanGSUMini;
        /// <summary>
        /// 2Step backing 
        /// </summary>
        public static Bitmap GermanMultBlockBacking;
        /// <summary>
        /// 2Step elite backing 
        /// </summary>
        public static Bitmap GermanMultEliteBlockBacking;
        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap GermanHiddenBlock;
        /// <summary>
        /// Elite Piece Hidden
        /// </summary>
        public static Bitmap GermanEliteHiddenBlock;

        /// <summary>
        /// German fleet images, loaded without transparency, as for the other nations' fleet pairs.
        /// </summary>
        public static Bitmap GermanFleetPoint;
        public static Bitmap GermanFleetPointWOutTrans;

        /// <summary>
        /// Italian unit faces, with white keyed out. Ita2StepAirborne uses a lower-case b, and its
        /// file is named the same way.
        /// </summary>
        public static Bitmap Ita2StepAirborne;
        public static Bitmap Ita2StepArmor;
        public static Bitmap Ita2StepInf;
        public static Bitmap Ita3StepArmor;
        public static Bitmap Ita3StepInf;
        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap ItaBlockBacking;
        /// <summary>
        /// Filled from ItaGSUDogFight.bmp even though the field name has no suffix. The white is
        /// made transparent, as for the other GSU images.
        /// </summary>
        public static Bitmap ItaGSU;
        public static Bitmap ItaGSUGroundSupport;
        public static Bitmap ItaGSUMini;
        /// <summary>
        /// 2Step backing
        /// </summary>
        public static Bitmap ItaMultBlockBacking;
        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap ItaHiddenBlock;
        /// <summary>
        /// Italian fleet images, loaded without transparency.
        /// </summary>
        public static Bitmap ItaFleetPoint;
        public static Bitmap ItaFleetPointWOutTrans;

        /// <summary>
        /// Neutral unit faces, each loaded from the file of the same name, with white made
        /// transparent.
        /// </summary>
        public static Bitmap Neutral2StepArmor;
        public static Bitmap Neutral2StepCavalry;
        public static Bitmap Neutral2StepInf;
        public static Bitmap Neutral3StepInf;
        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap NeutralBlockBacking;

        /// <summary>
        /// 2Step backing
        /// </summary>
        public static Bitmap NeutralMultBlockBacking;
        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap NeutralHiddenBlock;
        /// <summary>
        /// Soviet unit faces, with white keyed out on load.
        /// </summary>
        public static Bitmap Soviet2StepAirBorne;
        public static Bitmap Soviet2StepArmor;
        public static Bitmap Soviet2StepInf;
        public static Bitmap Soviet3StepAirBorne;
        public static Bitmap Soviet3StepArmor;
        public static Bitmap Soviet3StepCavalry;
        public static Bitmap Soviet3StepInf;
        public static Bitmap Soviet4StepArmor;
        public static Bitmap Soviet4StepEliteArmor;
        public static Bitmap Soviet4StepEliteInf;
        public static Bitmap Soviet4StepInf;
        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap SovietBlockBacking;
        /// <summary>
        /// 1Step elite backing
        /// </summary>
        public static Bitmap SovietEliteBlockBacking;
        /// <summary>
        /// Loaded from SovietEliteMultBlockBacking.bmp, with white made transparent, in the same
        /// way as the backings that carry summary comments.
        /// </summary>
        public static Bitmap SovietEliteMultBlockBacking;
        /// <summary>
        /// Soviet GSU images, loaded by matching file name, with white made transparent.
        /// </summary>
        public static Bitmap SovietGSUDogfight;
        public static Bitmap SovietGSUGroundSupport;
        public static Bitmap SovietGSUMini;
        /// <summary>
        /// 2Step backing
        /// </summary>
        public static Bitmap SovietMultBlockBacking;
        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap SovietHiddenBlock;
        /// <summary>
        /// Elite Piece Hidden
        /// </summary>
        public static Bitmap SovietEliteHiddenBlock;
        /// <summary>
        /// Soviet fleet images, kept with opaque white backgrounds.
        /// </summary>
        public static Bitmap SovietFleetPoint;
        public static Bitmap SovietFleetPointWOutTrans;

        /// <summary>
        /// US unit faces, loaded from the same-named files, with white keyed out.
        /// </summary>
        public static Bitmap US2StepAirBorne;
        public static Bitmap US3StepAirBorne;
        public static Bitmap US3StepArmor;
        public static Bitmap US3StepInf;
        public static Bitmap US4StepArmor;
        public static Bitmap US4StepInf;
        /// <summary>
        /// 1Step backing
        /// </summary>
        public static Bitmap USBlockBacking;
        /// <summary>
        /// US GSU images, with white made transparent on load.
        /// </summary>
        public static Bitmap USGSUDogfight;
        public static Bitmap USGSUGroundSupport;
        public static Bitmap USGSUMini;
        /// <summary>
        /// 2Step backing 
        /// </summary>
        public static Bitmap USMultBlockBacking;

        /// <summary>
        /// Piece Hidden
        /// </summary>
        public static Bitmap USHiddenBlock;
        /// <summary>
        /// Point counters that are loaded with no MakeTransparent call, so their white areas draw
        /// solid.
        /// </summary>
        public static Bitmap WesternAlliedBomberPoints;
        public static Bitmap WesternAlliedFighterPoints;
        public static Bitmap BritishFlakPoints;
        public static Bitmap BritishASWLevel;
        public static Bitmap GermanUBoatPoints;
        /// <summary>
        /// Loaded from GermanUBoatPoints30.bmp as a separate image from GermanUBoatPoints. Both
        /// stay opaque.
        /// </summary>
        public static Bitmap GermanUBoatPoints30;

        public static Bitmap GermanBomberPoints;
        public static Bitmap GermanFighterPoints;
        public static Bitmap GermanFlakPoints;
        public static Bitmap GermanV1Points;
        public static Bitmap GermanV2Points;
        /// <summary>
        /// Turn markers, loaded from AxisTurnMarker.bmp and AlliedTurnMarker.bmp, with no
        /// transparency applied.
        /// </summary>
        public static Bitmap AxisTurnMarker;
        public static Bitmap AlliedTurnMarker;

        //Next piece allowed markers
        public static Bitmap USNextFleetAllowed;
        /// <summary>
        /// These markers are loaded without transparency. Three file names differ from their
        /// fields: ItaNextFleetAllowed comes from ItalianNextFleetAllowed.bmp,
        /// SovietNextFleetAllowed from USSRNextFleetAllowed.bmp, and BritishNextASWAllowed from
        /// NextASWAllowed.bmp.
        /// </summary>
        public static Bitmap SovietNextFleetAllowed;
        public static Bitmap ItaNextFleetAllowed;
        public static Bitmap GermanNextFleetAllowed;
        public static Bitmap GermanNextFlakAllowed;
        public static Bitmap FrenchNextFleetAllowed;
        public static Bitmap BritishNextFleetAllowed;
        public static Bitmap BritishNextASWAllowed;
        public static Bitmap BritishNextFlakAllowed;

        //Control Markers
        public static Bitmap BritishControlMarker;
        /// <summary>
        /// Full-opacity control markers with their key colour made transparent. Italy and France
        /// use black as the key, and the other four use white.
        /// </summary>
        public static Bitmap USControlMarker;
        public static Bitmap GermanControlMarker;
        public static Bitmap SovietControlMarker;
        public static Bitmap ItalyControlMarker;
        public static Bitmap FrenchControlMarker;

        /// <summary>
        /// Each of these is a clone of the matching control marker. Every pixel that is still
        /// visible has its alpha set to 100 of 255, about 39% opacity, while the keyed-out
        /// background stays at alpha 0.
        /// </summary>
        public static Bitmap TransparentBritishControlMarker;
        public static Bitmap TransparentUSControlMarker;
        public static Bitmap TransparentGermanControlMarker;
        public static Bitmap TransparentSovietControlMarker;
        public static Bitmap TransparentItalyControlMarker;
        public static Bitmap TransparentFrenchControlMarker;

        /// <summary>
        /// Beachhead images with white made transparent. wAlliedBeachHead is read from
        /// wAlliesBeachHead.bmp.
        /// </summary>
        public static Bitmap axisBeachhead;
        public static Bitmap sovietBeachHead;
        public static Bitmap wAlliedBeachHead;

        //Weather Markers
        public static Bitmap ClearWeatherMarker;
        /// <summary>
        /// Weather markers with white keyed out. SnowWeatherMarker is read from
        /// SnowWeatherTurnMarker.bmp.
        /// </summary>
        public static Bitmap LtMudWeatherMarker;
        public static Bitmap MudWeatherMarker;
        public static Bitmap SnowWeatherMarker;

        //Special Action Markers
        public static Bitmap BritishSAs;
        /// <summary>
        /// Full-opacity special-action images with white made transparent. BritishSAs has no
        /// "Control" in its name, unlike the other six, and it reads BritishSpecialAction.bmp.
        /// </summary>
        public static Bitmap USControlSAs;
        public static Bitmap GermanControlSAs;
        public static Bitmap SovietControlSAs;
        public static Bitmap ItalyControlSAs;
        public static Bitmap FrenchControlSAs;
        public static Bitmap NeutralControlSAs;

        /// <summary>
        /// Faded special-action images. Each is a second, independent load of the same file as its
        /// full-opacity partner, with visible pixels set to alpha 100.
        /// </summary>
        public static Bitmap TransparentBritishSAs;
        public static Bitmap TransparentUSControlSAs;
        public static Bitmap TransparentGermanControlSAs;
        public static Bitmap TransparentSovietControlSAs;
        public static Bitmap TransparentItalyControlSAs;
        public static Bitmap TransparentFrenchControlSAs;
        public static Bitmap TransparentNeutralControlSAs;

        /// <summary>
        /// Small faded special-action images from separate Mini…SpecialAction.bmp files. Only this
        /// faded form is kept, at alpha 128, about 50% opacity, and there is no full-opacity mini
        /// field.
        /// </summary>
        public static Bitmap MiniTransparentBritishSAs;
        public static Bitmap MiniTransparentUSControlSAs;
        public static Bitmap MiniTransparentGermanControlSAs;
        public static Bitmap MiniTransparentSovietControlSAs;
        public static Bitmap MiniTransparentItalyControlSAs;
        public static Bitmap MiniTransparentFrenchControlSAs;
        public static Bitmap MiniTransparentNeutralControlSAs;

        /// <summary>
        /// unitFired, OutOfSupply and OutOfSupplyMoved get white made transparent.
        /// fieldFortification and heavyFieldFortification are loaded with no transparency at all.
        /// OutOfSupply comes from OOS.bmp.
        /// </summary>
        public static Bitmap unitFired;
        public static Bitmap OutOfSupply;
        public static Bitmap OutOfSupplyMoved;
        public static Bitmap fieldFortification;
        public static Bitmap heavyFieldFortification;

        #region dice
        /// <summary>Dice</summary>
        public static Bitmap oneSidedDiceRed;
        /// <summary>Dice</summary>
        public static Bitmap twoSidedDiceRed;
        /// <summary>Dice</summary>
        public static Bitmap threeSidedDiceRed;
        /// <summary>Dice</summary>
        public static Bitmap fourSidedDiceRed;
        /// <summary>Dice</summary>
        public static Bitmap fiveSidedDiceRed;
        /// <summary>Dice</summary>
        public static Bitmap sixSidedDiceRed;
        /// <summary>Dice</summary>
        public static Bitmap oneSidedDiceWhite;
        /// <summary>Dice</summary>
        public static Bitmap twoSidedDiceWhite;
        /// <summary>Dice</summary>
        public static Bitmap threeSidedDiceWhite;
        /// <summary>Dice</summary>
        public static Bitmap fourSidedDiceWhite;
        /// <summary>Dice</summary>
        public static Bitmap fiveSidedDiceWhite;
        /// <summary>Dice</summary>
        public static Bitmap sixSidedDiceWhite;
        #endregion

        #region Fixed Longterm Weather

        /// <summary>
        /// Fixed Longterm Weather
        /// </summary>
        public static Bitmap ClearAllWeather;
        /// <summary>
        /// Fixed Longterm Weather
        /// </summary>
        public static Bitmap ClearWestSouthLtMudEastWeather;
        /// <summary>
        /// Fixed Longterm Weather
        /// </summary>
        public static Bitmap SnowEastWestLtMudSouthWeather;
        /// <summary>
        /// Fixed Longterm Weather
        /// </summary>
        public static Bitmap VariableWeather;
        #endregion

        /// <summary>
        /// Loaded from EuropeEngulfed.bmp as the first image in the method, with no transparency
        /// applied.
        /// </summary>
        public static Bitmap mainEEMap;
        /// <summary>
        /// Loaded from EuropeEngulfedMappedUI.bmp next to mainEEMap. No transparency or alpha
        /// change is applied, so every pixel colour stays exactly as stored in the file.
        /// </summary>
        public static Bitmap mainEEMappedUI;
        /// <summary>
        /// Read from axisMinorStep.bmp with no colour key. Every pixel, white ones included, is set
        /// to alpha 100, so the whole rectangle draws at about 39% opacity.
        /// </summary>
        public static Bitmap axisMinorStep;

        /// <summary>
        /// Attempt to initialise all bitmaps, and return true if all bitmaps were successfully loaded; otherwise false
        /// </summary>
        public static bool InitialisePlayingPieceGraphics()
        {
            // Every load sits in this single try, so the first exception stops the sequence.
            // Fields assigned before it hold the new images, and fields after it keep their
            // earlier values, which are null on a first call. After a false return, callers can't
            // rely on any field.
            try
            {
                // relPathStr is a plain string prefix: file names are joined with + and not
                // Path.Combine. The setting therefore has to end with a directory separator. For
                // example, "Bitmaps\" gives "Bitmaps\USBlockBacking.bmp", but "Bitmaps" would give
                // "BitmapsUSBlockBacking.bmp".
                string relPathStr;

                // The primary folder wins whenever it exists, even if files are missing from it;
                // the alternate is tried only when the primary folder is absent. If neither
                // exists, the method returns false before loading anything and shows no message
                // box. A relative path is resolved against the process's current directory.
                if (Directory.Exists(Properties.Settings.Default.PrimaryBitmapPath))
                    relPathStr = Properties.Settings.Default.PrimaryBitmapPath;
                else if (Directory.Exists(Properties.Settings.Default.AlternateBitmapPath))
                    relPathStr = Properties.Settings.Default.AlternateBitmapPath;
                else
                    return false;

                #region Maps
                // Set up the maps
                EEGraphics.mainEEMap = (Bitmap)Image.FromFile(relPathStr + "EuropeEngulfed.bmp");
                // Both map images are read before any piece. A missing map file therefore aborts
                // the load with every other field still unset.
                EEGraphics.mainEEMappedUI = (Bitmap)Image.FromFile(relPathStr + "EuropeEngulfedMappedUI.bmp");
                #endregion

                // The pattern repeated through most of this method is to load by name, cast to
                // Bitmap and call MakeTransparent(Color.White). Only exactly white pixels
                // (255,255,255) get alpha 0; near-white edge pixels stay opaque. Image.FromFile
                // throws FileNotFoundException for a missing file and OutOfMemoryException for one
                // GDI+ can't decode, and the catch below handles both. The file stays locked while
                // the Bitmap exists.
                EEGraphics.AxisMinorBlockBacking = (Bitmap)Image.FromFile(relPathStr + "AxisMinorBlockBacking.bmp");
                // MakeTransparent changes the bitmap held in the field itself. No copy with the
                // original white background is kept, so code that needs the white has to reload
                // the file.
                EEGraphics.AxisMinorBlockBacking.MakeTransparent(Color.White);

                EEGraphics.AxisMultMinorBlockBacking = (Bitmap)Image.FromFile(relPathStr + "AxisMultMinorBlockBacking.bmp");
                EEGraphics.AxisMultMinorBlockBacking.MakeTransparent(Color.White);

                // The order of loads has no data dependency between images, except where a clone
                // is taken further down. Order only matters on failure: everything after a missing
                // file is left unassigned.
                EEGraphics.British1StepMilitia = (Bitmap)Image.FromFile(relPathStr + "British1StepMilitia.bmp");
                EEGraphics.British1StepMilitia.MakeTransparent(Color.White);

                EEGraphics.British2StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "British2StepAirBorne.bmp");
                EEGraphics.British2StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.British2StepMilitia = (Bitmap)Image.FromFile(relPathStr + "British2StepMilitia.bmp");
                EEGraphics.British2StepMilitia.MakeTransparent(Color.White);

                EEGraphics.British3StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "British3StepAirBorne.bmp");
                EEGraphics.British3StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.British3StepArmor = (Bitmap)Image.FromFile(relPathStr + "British3StepArmor.bmp");
                EEGraphics.British3StepArmor.MakeTransparent(Color.White);

                EEGraphics.British3StepInf = (Bitmap)Image.FromFile(relPathStr + "British3StepInf.bmp");
                EEGraphics.British3StepInf.MakeTransparent(Color.White);

                EEGraphics.British4StepArmor = (Bitmap)Image.FromFile(relPathStr + "British4StepArmor.bmp");
                EEGraphics.British4StepArmor.MakeTransparent(Color.White);

                EEGraphics.British4StepInf = (Bitmap)Image.FromFile(relPathStr + "British4StepInf.bmp");
                EEGraphics.British4StepInf.MakeTransparent(Color.White);

                EEGraphics.BritishBlockBacking = (Bitmap)Image.FromFile(relPathStr + "BritishBlockBacking.bmp");
                EEGraphics.BritishBlockBacking.MakeTransparent(Color.White);

                EEGraphics.BritishGSUDogfight = (Bitmap)Image.FromFile(relPathStr + "BritishGSUDogfight.bmp");
                EEGraphics.BritishGSUDogfight.MakeTransparent(Color.White);

                EEGraphics.BritishGSUGroundSupport = (Bitmap)Image.FromFile(relPathStr + "BritishGSUGroundSupport.bmp");
                EEGraphics.BritishGSUGroundSupport.MakeTransparent(Color.White);

                EEGraphics.BritishGSUMini = (Bitmap)Image.FromFile(relPathStr + "BritishGSUMini.bmp");
                EEGraphics.BritishGSUMini.MakeTransparent(Color.White);

                EEGraphics.BritishMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "BritishMultBlockBacking.bmp");
                EEGraphics.BritishMultBlockBacking.MakeTransparent(Color.White);

                // Fleet images skip MakeTransparent, so a change that adds it would alter how
                // their white areas draw. Each nation loads a pair, with and without the
                // "WOutTrans" suffix.
                EEGraphics.USBritishFleetPoint = (Bitmap)Image.FromFile(relPathStr + "USBritishFleetPoint.bmp");
                EEGraphics.USBritishFleetPointWOutTrans = (Bitmap)Image.FromFile(relPathStr + "USBritishFleetPointWOutTrans.bmp");

                EEGraphics.Bulg2StepInf = (Bitmap)Image.FromFile(relPathStr + "Bulg2StepInf.bmp");
                EEGraphics.Bulg2StepInf.MakeTransparent(Color.White);

                EEGraphics.Fin2StepInf = (Bitmap)Image.FromFile(relPathStr + "Fin2StepInf.bmp");
                EEGraphics.Fin2StepInf.MakeTransparent(Color.White);

                EEGraphics.Fin3StepInf = (Bitmap)Image.FromFile(relPathStr + "Fin3StepInf.bmp");
                EEGraphics.Fin3StepInf.MakeTransparent(Color.White);

                EEGraphics.Fin4StepInf = (Bitmap)Image.FromFile(relPathStr + "Fin4StepInf.bmp");
                EEGraphics.Fin4StepInf.MakeTransparent(Color.White);

                EEGraphics.French2StepArmor = (Bitmap)Image.FromFile(relPathStr + "French2StepArmor.bmp");
                EEGraphics.French2StepArmor.MakeTransparent(Color.White);

                EEGraphics.French2StepInf = (Bitmap)Image.FromFile(relPathStr + "French2StepInf.bmp");
                EEGraphics.French2StepInf.MakeTransparent(Color.White);

                EEGraphics.French3StepArmor = (Bitmap)Image.FromFile(relPathStr + "French3StepArmor.bmp");
                EEGraphics.French3StepArmor.MakeTransparent(Color.White);

                EEGraphics.French3StepInf = (Bitmap)Image.FromFile(relPathStr + "French3StepInf.bmp");
                EEGraphics.French3StepInf.MakeTransparent(Color.White);

                EEGraphics.French4StepInf = (Bitmap)Image.FromFile(relPathStr + "French4StepInf.bmp");
                EEGraphics.French4StepInf.MakeTransparent(Color.White);

                EEGraphics.FrenchBlockBacking = (Bitmap)Image.FromFile(relPathStr + "FrenchBlockBacking.bmp");
                EEGraphics.FrenchBlockBacking.MakeTransparent(Color.White);

                EEGraphics.FrenchGSUDogfight = (Bitmap)Image.FromFile(relPathStr + "FrenchGSUDogfight.bmp");
                EEGraphics.FrenchGSUDogfight.MakeTransparent(Color.White);

                EEGraphics.FrenchGSUGroundSupport = (Bitmap)Image.FromFile(relPathStr + "FrenchGSUGroundSupport.bmp");
                EEGraphics.FrenchGSUGroundSupport.MakeTransparent(Color.White);

                EEGraphics.FrenchGSUMini = (Bitmap)Image.FromFile(relPathStr + "FrenchGSUMini.bmp");
                EEGraphics.FrenchGSUMini.MakeTransparent(Color.White);

                EEGraphics.FrenchMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "FrenchMultBlockBacking.bmp");
                EEGraphics.FrenchMultBlockBacking.MakeTransparent(Color.White);

                EEGraphics.FrenchFleetPoint = (Bitmap)Image.FromFile(relPathStr + "FrenchFleetPoint.bmp");
                EEGraphics.FrenchFleetPointWOutTrans = (Bitmap)Image.FromFile(relPathStr + "FrenchFleetPointWOutTrans.bmp");

                // The field names here are missing an "r", but the file names are spelled German…,
                // so the loads succeed as long as those files exist.
                EEGraphics.Geman4StepEliteInf = (Bitmap)Image.FromFile(relPathStr + "German4StepEliteInf.bmp");
                EEGraphics.Geman4StepEliteInf.MakeTransparent(Color.White);

                EEGraphics.Geman4StepInf = (Bitmap)Image.FromFile(relPathStr + "German4StepInf.bmp");
                EEGraphics.Geman4StepInf.MakeTransparent(Color.White);

                EEGraphics.German1StepMilitia = (Bitmap)Image.FromFile(relPathStr + "German1StepMilitia.bmp");
                EEGraphics.German1StepMilitia.MakeTransparent(Color.White);

                EEGraphics.German2StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "German2StepAirBorne.bmp");
                EEGraphics.German2StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.German2StepCavalry = (Bitmap)Image.FromFile(relPathStr + "German2StepCavalry.bmp");
                EEGraphics.German2StepCavalry.MakeTransparent(Color.White);

                EEGraphics.German2StepInf = (Bitmap)Image.FromFile(relPathStr + "German2StepInf.bmp");
                EEGraphics.German2StepInf.MakeTransparent(Color.White);

                EEGraphics.German2StepMilitia = (Bitmap)Image.FromFile(relPathStr + "German2StepMilitia.bmp");
                EEGraphics.German2StepMilitia.MakeTransparent(Color.White);

                EEGraphics.German3StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "German3StepAirBorne.bmp");
                EEGraphics.German3StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.German3StepArmor = (Bitmap)Image.FromFile(relPathStr + "German3StepArmor.bmp");
                EEGraphics.German3StepArmor.MakeTransparent(Color.White);

                EEGraphics.German3StepEliteArmor = (Bitmap)Image.FromFile(relPathStr + "German3StepEliteArmor.bmp");
                EEGraphics.German3StepEliteArmor.MakeTransparent(Color.White);

                EEGraphics.German3StepInf = (Bitmap)Image.FromFile(relPathStr + "German3StepInf.bmp");
                EEGraphics.German3StepInf.MakeTransparent(Color.White);

                EEGraphics.German4StepArmor = (Bitmap)Image.FromFile(relPathStr + "German4StepArmor.bmp");
                EEGraphics.German4StepArmor.MakeTransparent(Color.White);

                EEGraphics.German4StepEliteArmor = (Bitmap)Image.FromFile(relPathStr + "German4StepEliteArmor.bmp");
                EEGraphics.German4StepEliteArmor.MakeTransparent(Color.White);

                EEGraphics.GermanBlockBacking = (Bitmap)Image.FromFile(relPathStr + "GermanBlockBacking.bmp");
                EEGraphics.GermanBlockBacking.MakeTransparent(Color.White);

                EEGraphics.GermanEliteBlockBacking = (Bitmap)Image.FromFile(relPathStr + "GermanEliteBlockBacking.bmp");
                EEGraphics.GermanEliteBlockBacking.MakeTransparent(Color.White);

                EEGraphics.GermanGSUDogFight = (Bitmap)Image.FromFile(relPathStr + "GermanGSUDogFight.bmp");
                EEGraphics.GermanGSUDogFight.MakeTransparent(Color.White);

                EEGraphics.GermanGSUGroundSupport = (Bitmap)Image.FromFile(relPathStr + "GermanGSUGroundSupport.bmp");
                EEGraphics.GermanGSUGroundSupport.MakeTransparent(Color.White);

                EEGraphics.GermanGSUMini = (Bitmap)Image.FromFile(relPathStr + "GermanGSUMini.bmp");
                EEGraphics.GermanGSUMini.MakeTransparent(Color.White);

                EEGraphics.GermanMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "GermanMultBlockBacking.bmp");
                EEGraphics.GermanMultBlockBacking.MakeTransparent(Color.White);

                EEGraphics.GermanMultEliteBlockBacking = (Bitmap)Image.FromFile(relPathStr + "GermanMultEliteBlockBacking.bmp");
                EEGraphics.GermanMultEliteBlockBacking.MakeTransparent(Color.White);

                EEGraphics.GermanFleetPoint = (Bitmap)Image.FromFile(relPathStr + "GermanFleetPoint.bmp");
                EEGraphics.GermanFleetPointWOutTrans = (Bitmap)Image.FromFile(relPathStr + "GermanFleetPointWOutTrans.bmp");

                EEGraphics.Hung2StepInf = (Bitmap)Image.FromFile(relPathStr + "Hung2StepInf.bmp");
                EEGraphics.Hung2StepInf.MakeTransparent(Color.White);

                EEGraphics.Hung3StepInf = (Bitmap)Image.FromFile(relPathStr + "Hung3StepInf.bmp");
                EEGraphics.Hung3StepInf.MakeTransparent(Color.White);

                EEGraphics.Ita2StepAirborne = (Bitmap)Image.FromFile(relPathStr + "Ita2StepAirborne.bmp");
                EEGraphics.Ita2StepAirborne.MakeTransparent(Color.White);

                EEGraphics.Ita2StepArmor = (Bitmap)Image.FromFile(relPathStr + "Ita2StepArmor.bmp");
                EEGraphics.Ita2StepArmor.MakeTransparent(Color.White);

                EEGraphics.Ita2StepInf = (Bitmap)Image.FromFile(relPathStr + "Ita2StepInf.bmp");
                EEGraphics.Ita2StepInf.MakeTransparent(Color.White);

                EEGraphics.Ita3StepArmor = (Bitmap)Image.FromFile(relPathStr + "Ita3StepArmor.bmp");
                EEGraphics.Ita3StepArmor.MakeTransparent(Color.White);

                EEGraphics.Ita3StepInf = (Bitmap)Image.FromFile(relPathStr + "Ita3StepInf.bmp");
                EEGraphics.Ita3StepInf.MakeTransparent(Color.White);

                EEGraphics.ItaBlockBacking = (Bitmap)Image.FromFile(relPathStr + "ItaBlockBacking.bmp");
                EEGraphics.ItaBlockBacking.MakeTransparent(Color.White);

                // ItaGSU takes the dogfight file. Renaming the field or the file requires changing
                // this literal.
                EEGraphics.ItaGSU = (Bitmap)Image.FromFile(relPathStr + "ItaGSUDogFight.bmp");
                EEGraphics.ItaGSU.MakeTransparent(Color.White);

                EEGraphics.ItaGSUGroundSupport = (Bitmap)Image.FromFile(relPathStr + "ItaGSUGroundSupport.bmp");
                EEGraphics.ItaGSUGroundSupport.MakeTransparent(Color.White);

                EEGraphics.ItaGSUMini = (Bitmap)Image.FromFile(relPathStr + "ItaGSUMini.bmp");
                EEGraphics.ItaGSUMini.MakeTransparent(Color.White);

                EEGraphics.ItaMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "ItaMultBlockBacking.bmp");
                EEGraphics.ItaMultBlockBacking.MakeTransparent(Color.White);

                EEGraphics.ItaFleetPoint = (Bitmap)Image.FromFile(relPathStr + "ItaFleetPoint.bmp");
                EEGraphics.ItaFleetPointWOutTrans = (Bitmap)Image.FromFile(relPathStr + "ItaFleetPointWOutTrans.bmp");

                EEGraphics.Neutral2StepArmor = (Bitmap)Image.FromFile(relPathStr + "Neutral2StepArmor.bmp");
                EEGraphics.Neutral2StepArmor.MakeTransparent(Color.White);

                EEGraphics.Neutral2StepCavalry = (Bitmap)Image.FromFile(relPathStr + "Neutral2StepCavalry.bmp");
                EEGraphics.Neutral2StepCavalry.MakeTransparent(Color.White);

                EEGraphics.Neutral2StepInf = (Bitmap)Image.FromFile(relPathStr + "Neutral2StepInf.bmp");
                EEGraphics.Neutral2StepInf.MakeTransparent(Color.White);

                EEGraphics.Neutral3StepInf = (Bitmap)Image.FromFile(relPathStr + "Neutral3StepInf.bmp");
                EEGraphics.Neutral3StepInf.MakeTransparent(Color.White);

                EEGraphics.NeutralBlockBacking = (Bitmap)Image.FromFile(relPathStr + "NeutralBlockBacking.bmp");
                EEGraphics.NeutralBlockBacking.MakeTransparent(Color.White);

                EEGraphics.NeutralMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "NeutralMultBlockBacking.bmp");
                EEGraphics.NeutralMultBlockBacking.MakeTransparent(Color.White);

                EEGraphics.Rum2StepArmor = (Bitmap)Image.FromFile(relPathStr + "Rum2StepArmor.bmp");
                EEGraphics.Rum2StepArmor.MakeTransparent(Color.White);

                EEGraphics.Rum2StepInf = (Bitmap)Image.FromFile(relPathStr + "Rum2StepInf.bmp");
                EEGraphics.Rum2StepInf.MakeTransparent(Color.White);

                EEGraphics.Rum3StepInf = (Bitmap)Image.FromFile(relPathStr + "Rum3StepInf.bmp");
                EEGraphics.Rum3StepInf.MakeTransparent(Color.White);

                EEGraphics.Soviet2StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "Soviet2StepAirBorne.bmp");
                EEGraphics.Soviet2StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.Soviet2StepArmor = (Bitmap)Image.FromFile(relPathStr + "Soviet2StepArmor.bmp");
                EEGraphics.Soviet2StepArmor.MakeTransparent(Color.White);

                EEGraphics.Soviet2StepInf = (Bitmap)Image.FromFile(relPathStr + "Soviet2StepInf.bmp");
                EEGraphics.Soviet2StepInf.MakeTransparent(Color.White);

                EEGraphics.Soviet3StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "Soviet3StepAirBorne.bmp");
                EEGraphics.Soviet3StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.Soviet3StepArmor = (Bitmap)Image.FromFile(relPathStr + "Soviet3StepArmor.bmp");
                EEGraphics.Soviet3StepArmor.MakeTransparent(Color.White);

                EEGraphics.Soviet3StepCavalry = (Bitmap)Image.FromFile(relPathStr + "Soviet3StepCavalry.bmp");
                EEGraphics.Soviet3StepCavalry.MakeTransparent(Color.White);

                EEGraphics.Soviet3StepInf = (Bitmap)Image.FromFile(relPathStr + "Soviet3StepInf.bmp");
                EEGraphics.Soviet3StepInf.MakeTransparent(Color.White);

                EEGraphics.Soviet4StepArmor = (Bitmap)Image.FromFile(relPathStr + "Soviet4StepArmor.bmp");
                EEGraphics.Soviet4StepArmor.MakeTransparent(Color.White);

                EEGraphics.Soviet4StepEliteArmor = (Bitmap)Image.FromFile(relPathStr + "Soviet4StepEliteArmor.bmp");
                EEGraphics.Soviet4StepEliteArmor.MakeTransparent(Color.White);

                EEGraphics.Soviet4StepEliteInf = (Bitmap)Image.FromFile(relPathStr + "Soviet4StepEliteInf.bmp");
                EEGraphics.Soviet4StepEliteInf.MakeTransparent(Color.White);

                EEGraphics.Soviet4StepInf = (Bitmap)Image.FromFile(relPathStr + "Soviet4StepInf.bmp");
                EEGraphics.Soviet4StepInf.MakeTransparent(Color.White);

                EEGraphics.SovietBlockBacking = (Bitmap)Image.FromFile(relPathStr + "SovietBlockBacking.bmp");
                EEGraphics.SovietBlockBacking.MakeTransparent(Color.White);

                EEGraphics.SovietEliteBlockBacking = (Bitmap)Image.FromFile(relPathStr + "SovietEliteBlockBacking.bmp");
                EEGraphics.SovietEliteBlockBacking.MakeTransparent(Color.White);

                EEGraphics.SovietEliteMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "SovietEliteMultBlockBacking.bmp");
                EEGraphics.SovietEliteMultBlockBacking.MakeTransparent(Color.White);

                EEGraphics.SovietGSUDogfight = (Bitmap)Image.FromFile(relPathStr + "SovietGSUDogfight.bmp");
                EEGraphics.SovietGSUDogfight.MakeTransparent(Color.White);

                EEGraphics.SovietGSUGroundSupport = (Bitmap)Image.FromFile(relPathStr + "SovietGSUGroundSupport.bmp");
                EEGraphics.SovietGSUGroundSupport.MakeTransparent(Color.White);

                EEGraphics.SovietGSUMini = (Bitmap)Image.FromFile(relPathStr + "SovietGSUMini.bmp");
                EEGraphics.SovietGSUMini.MakeTransparent(Color.White);

                EEGraphics.SovietMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "SovietMultBlockBacking.bmp");
                EEGraphics.SovietMultBlockBacking.MakeTransparent(Color.White);

                EEGraphics.SovietFleetPoint = (Bitmap)Image.FromFile(relPathStr + "SovietFleetPoint.bmp");
                EEGraphics.SovietFleetPointWOutTrans = (Bitmap)Image.FromFile(relPathStr + "SovietFleetPointWOutTrans.bmp");

                EEGraphics.US2StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "US2StepAirBorne.bmp");
                EEGraphics.US2StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.US3StepAirBorne = (Bitmap)Image.FromFile(relPathStr + "US3StepAirBorne.bmp");
                EEGraphics.US3StepAirBorne.MakeTransparent(Color.White);

                EEGraphics.US3StepArmor = (Bitmap)Image.FromFile(relPathStr + "US3StepArmor.bmp");
                EEGraphics.US3StepArmor.MakeTransparent(Color.White);

                EEGraphics.US3StepInf = (Bitmap)Image.FromFile(relPathStr + "US3StepInf.bmp");
                EEGraphics.US3StepInf.MakeTransparent(Color.White);

                EEGraphics.US4StepArmor = (Bitmap)Image.FromFile(relPathStr + "US4StepArmor.bmp");
                EEGraphics.US4StepArmor.MakeTransparent(Color.White);

                EEGraphics.US4StepInf = (Bitmap)Image.FromFile(relPathStr + "US4StepInf.bmp");
                EEGraphics.US4StepInf.MakeTransparent(Color.White);

                EEGraphics.USBlockBacking = (Bitmap)Image.FromFile(relPathStr + "USBlockBacking.bmp");
                EEGraphics.USBlockBacking.MakeTransparent(Color.White);

                EEGraphics.USGSUDogfight = (Bitmap)Image.FromFile(relPathStr + "USGSUDogfight.bmp");
                EEGraphics.USGSUDogfight.MakeTransparent(Color.White);

                EEGraphics.USGSUGroundSupport = (Bitmap)Image.FromFile(relPathStr + "USGSUGroundSupport.bmp");
                EEGraphics.USGSUGroundSupport.MakeTransparent(Color.White);

                EEGraphics.USGSUMini = (Bitmap)Image.FromFile(relPathStr + "USGSUMini.bmp");
                EEGraphics.USGSUMini.MakeTransparent(Color.White);

                EEGraphics.USMultBlockBacking = (Bitmap)Image.FromFile(relPathStr + "USMultBlockBacking.bmp");
                EEGraphics.USMultBlockBacking.MakeTransparent(Color.White);

                // Hidden-block images are loaded after all the unit faces and backings, with the
                // same white-key treatment. There is one per nation, plus elite versions for
                // Germany and the Soviets and one for Axis minors.
                EEGraphics.USHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "USHiddenBlock.bmp");
                EEGraphics.USHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.SovietHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "SovietHiddenBlock.bmp");
                EEGraphics.SovietHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.SovietEliteHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "SovietEliteHiddenBlock.bmp");
                EEGraphics.SovietEliteHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.NeutralHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "NeutralHiddenBlock.bmp");
                EEGraphics.NeutralHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.ItaHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "ItaHiddenBlock.bmp");
                EEGraphics.ItaHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.GermanHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "GermanHiddenBlock.bmp");
                EEGraphics.GermanHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.GermanEliteHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "GermanEliteHiddenBlock.bmp");
                EEGraphics.GermanEliteHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.FrenchHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "FrenchHiddenBlock.bmp");
                EEGraphics.FrenchHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.BritishHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "BritishHiddenBlock.bmp");
                EEGraphics.BritishHiddenBlock.MakeTransparent(Color.White);

                EEGraphics.AxisMinorHiddenBlock = (Bitmap)Image.FromFile(relPathStr + "AxisMinorHiddenBlock.bmp");
                EEGraphics.AxisMinorHiddenBlock.MakeTransparent(Color.White);

                #region fleet point dice markers
                // These point counters, like the turn, next-allowed and dice images below, are
                // loaded without MakeTransparent. Their backgrounds draw as stored.
                EEGraphics.WesternAlliedBomberPoints = (Bitmap)Image.FromFile(relPathStr + "WesternAlliedBomberPoints.bmp");
                EEGraphics.WesternAlliedFighterPoints = (Bitmap)Image.FromFile(relPathStr + "WesternAlliedFighterPoints.bmp");
                EEGraphics.BritishFlakPoints = (Bitmap)Image.FromFile(relPathStr + "BritishFlakPoints.bmp");
                EEGraphics.BritishASWLevel = (Bitmap)Image.FromFile(relPathStr + "BritishASWLevel.bmp");

                EEGraphics.GermanUBoatPoints = (Bitmap)Image.FromFile(relPathStr + "GermanUBoatPoints.bmp");
                EEGraphics.GermanUBoatPoints30 = (Bitmap)Image.FromFile(relPathStr + "GermanUBoatPoints30.bmp");
                EEGraphics.GermanBomberPoints = (Bitmap)Image.FromFile(relPathStr + "GermanBomberPoints.bmp");
                EEGraphics.GermanFighterPoints = (Bitmap)Image.FromFile(relPathStr + "GermanFighterPoints.bmp");

                EEGraphics.GermanV2Points = (Bitmap)Image.FromFile(relPathStr + "GermanV2Points.bmp");
                EEGraphics.GermanFlakPoints = (Bitmap)Image.FromFile(relPathStr + "GermanFlakPoints.bmp");
                EEGraphics.GermanV1Points = (Bitmap)Image.FromFile(relPathStr + "GermanV1Points.bmp");
                #endregion

                // Turn markers are kept opaque.
                EEGraphics.AxisTurnMarker = (Bitmap)Image.FromFile(relPathStr + "AxisTurnMarker.bmp");
                EEGraphics.AlliedTurnMarker = (Bitmap)Image.FromFile(relPathStr + "AlliedTurnMarker.bmp");

                #region next fleet/ASW/flak allowed markers
                // Next-allowed markers, kept opaque. Each field is filled from one file, with no
                // processing after the load.
                EEGraphics.BritishNextFlakAllowed = (Bitmap)Image.FromFile(relPathStr + "BritishNextFlakAllowed.bmp");
                EEGraphics.BritishNextFleetAllowed = (Bitmap)Image.FromFile(relPathStr + "BritishNextFleetAllowed.bmp");

                EEGraphics.FrenchNextFleetAllowed = (Bitmap)Image.FromFile(relPathStr + "FrenchNextFleetAllowed.bmp");

                EEGraphics.GermanNextFlakAllowed = (Bitmap)Image.FromFile(relPathStr + "GermanNextFlakAllowed.bmp");
                EEGraphics.GermanNextFleetAllowed = (Bitmap)Image.FromFile(relPathStr + "GermanNextFleetAllowed.bmp");

                // This file name uses "Italian" while the field uses "Ita".
                EEGraphics.ItaNextFleetAllowed = (Bitmap)Image.FromFile(relPathStr + "ItalianNextFleetAllowed.bmp");

                // The ASW file has no nation prefix, but it fills the British field.
                EEGraphics.BritishNextASWAllowed = (Bitmap)Image.FromFile(relPathStr + "NextASWAllowed.bmp");

                EEGraphics.USNextFleetAllowed = (Bitmap)Image.FromFile(relPathStr + "USNextFleetAllowed.bmp");
                // The Soviet field reads the USSR-named file.
                EEGraphics.SovietNextFleetAllowed = (Bitmap)Image.FromFile(relPathStr + "USSRNextFleetAllowed.bmp");
                #endregion

                #region Control Markers
                // The control-marker pattern is: load, key out white, clone, then fade the clone.
                // MakeTransparent has to run before Clone so the copy inherits the alpha-0
                // background. The loop's A != 0 test then leaves that background fully invisible
                // instead of turning it into a faint white box.
                EEGraphics.BritishControlMarker = (Bitmap)Image.FromFile(relPathStr + "BritishControlMarker.bmp");
                EEGraphics.BritishControlMarker.MakeTransparent(Color.White);
                // Clone returns a separate Bitmap. SetPixel calls on the transparent copy
                // therefore leave BritishControlMarker at full opacity.
                EEGraphics.TransparentBritishControlMarker = (Bitmap)EEGraphics.BritishControlMarker.Clone();
                // The loop visits every pixel once, with i over columns and j over rows.
                // Color.FromArgb(100, c) keeps c's red, green and blue and replaces only its
                // alpha. For example, a visible pixel (A255, R200, G0, B0) becomes (A100, R200,
                // G0, B0), while a keyed pixel with A 0 is skipped. A 40×40 marker means 1,600
                // GetPixel checks.
                for (int i = 0; i < EEGraphics.TransparentBritishControlMarker.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentBritishControlMarker.Height; j++)
                        if (EEGraphics.TransparentBritishControlMarker.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentBritishControlMarker.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentBritishControlMarker.GetPixel(i, j)));

                // The US control marker follows the same key, clone and fade steps, with white as
                // the key colour.
                EEGraphics.USControlMarker = (Bitmap)Image.FromFile(relPathStr + "USControlMarker.bmp");
                EEGraphics.USControlMarker.MakeTransparent(Color.White);
                EEGraphics.TransparentUSControlMarker = (Bitmap)EEGraphics.USControlMarker.Clone();
                for (int i = 0; i < EEGraphics.TransparentUSControlMarker.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentUSControlMarker.Height; j++)
                        if (EEGraphics.TransparentUSControlMarker.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentUSControlMarker.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentUSControlMarker.GetPixel(i, j)));

                // The German control marker follows the same key, clone and fade steps, with a
                // white key.
                EEGraphics.GermanControlMarker = (Bitmap)Image.FromFile(relPathStr + "GermanControlMarker.bmp");
                EEGraphics.GermanControlMarker.MakeTransparent(Color.White);
                EEGraphics.TransparentGermanControlMarker = (Bitmap)EEGraphics.GermanControlMarker.Clone();
                for (int i = 0; i < EEGraphics.TransparentGermanControlMarker.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentGermanControlMarker.Height; j++)
                        if (EEGraphics.TransparentGermanControlMarker.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentGermanControlMarker.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentGermanControlMarker.GetPixel(i, j)));

                // The Soviet control marker follows the same key, clone and fade steps, with a
                // white key.
                EEGraphics.SovietControlMarker = (Bitmap)Image.FromFile(relPathStr + "SovietControlMarker.bmp");
                EEGraphics.SovietControlMarker.MakeTransparent(Color.White);
                EEGraphics.TransparentSovietControlMarker = (Bitmap)EEGraphics.SovietControlMarker.Clone();
                for (int i = 0; i < EEGraphics.TransparentSovietControlMarker.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentSovietControlMarker.Height; j++)
                        if (EEGraphics.TransparentSovietControlMarker.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentSovietControlMarker.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentSovietControlMarker.GetPixel(i, j)));

                // The Italian marker comes from ItalianMarker.bmp and uses black as the key
                // colour. Pure black pixels become transparent and white ones stay visible, so the
                // fade loop after the clone also fades the white parts.
                EEGraphics.ItalyControlMarker = (Bitmap)Image.FromFile(relPathStr + "ItalianMarker.bmp");
                EEGraphics.ItalyControlMarker.MakeTransparent(Color.Black);
                EEGraphics.TransparentItalyControlMarker = (Bitmap)EEGraphics.ItalyControlMarker.Clone();
                for (int i = 0; i < EEGraphics.TransparentItalyControlMarker.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentItalyControlMarker.Height; j++)
                        if (EEGraphics.TransparentItalyControlMarker.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentItalyControlMarker.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentItalyControlMarker.GetPixel(i, j)));

                // The French marker comes from FrenchMarker.bmp and, like the Italian one, is
                // keyed on black rather than white before it is cloned and faded.
                EEGraphics.FrenchControlMarker = (Bitmap)Image.FromFile(relPathStr + "FrenchMarker.bmp");
                EEGraphics.FrenchControlMarker.MakeTransparent(Color.Black);
                EEGraphics.TransparentFrenchControlMarker = (Bitmap)EEGraphics.FrenchControlMarker.Clone();
                for (int i = 0; i < EEGraphics.TransparentFrenchControlMarker.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentFrenchControlMarker.Height; j++)
                        if (EEGraphics.TransparentFrenchControlMarker.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentFrenchControlMarker.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentFrenchControlMarker.GetPixel(i, j)));
                #endregion

                #region SA Markers
                // Special-action markers do not clone. The same file is read twice into two
                // independent Bitmaps, and each is keyed on white. Only the Transparent one is
                // faded, so the two loads can happen in either order; the US block below loads the
                // opaque one first.
                EEGraphics.TransparentBritishSAs = (Bitmap)Image.FromFile(relPathStr + "BritishSpecialAction.bmp");
                EEGraphics.TransparentBritishSAs.MakeTransparent(Color.White);
                EEGraphics.BritishSAs = (Bitmap)Image.FromFile(relPathStr + "BritishSpecialAction.bmp");
                EEGraphics.BritishSAs.MakeTransparent(Color.White);
                // This fade touches only the Transparent bitmap. It uses alpha 100 and the same A
                // != 0 test, so the keyed background stays at alpha 0.
                for (int i = 0; i < EEGraphics.TransparentBritishSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentBritishSAs.Height; j++)
                        if (EEGraphics.TransparentBritishSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentBritishSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentBritishSAs.GetPixel(i, j)));

                // The US special-action marker has its opaque and faded versions read from
                // USSpecialAction.bmp. Here the opaque version loads first, which makes no
                // difference because neither bitmap is read when building the other.
                EEGraphics.USControlSAs = (Bitmap)Image.FromFile(relPathStr + "USSpecialAction.bmp");
                EEGraphics.USControlSAs.MakeTransparent(Color.White);
                EEGraphics.TransparentUSControlSAs = (Bitmap)Image.FromFile(relPathStr + "USSpecialAction.bmp");
                EEGraphics.TransparentUSControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.TransparentUSControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentUSControlSAs.Height; j++)
                        if (EEGraphics.TransparentUSControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentUSControlSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentUSControlSAs.GetPixel(i, j)));

                // The German special-action marker has two loads of GermanSpecialAction.bmp, with
                // only the first one faded.
                EEGraphics.TransparentGermanControlSAs = (Bitmap)Image.FromFile(relPathStr + "GermanSpecialAction.bmp");
                EEGraphics.TransparentGermanControlSAs.MakeTransparent(Color.White);
                EEGraphics.GermanControlSAs = (Bitmap)Image.FromFile(relPathStr + "GermanSpecialAction.bmp");
                EEGraphics.GermanControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.TransparentGermanControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentGermanControlSAs.Height; j++)
                        if (EEGraphics.TransparentGermanControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentGermanControlSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentGermanControlSAs.GetPixel(i, j)));

                // The Soviet special-action marker has two loads of SovietSpecialAction.bmp, and
                // the Transparent field gets the alpha-100 pass.
                EEGraphics.TransparentSovietControlSAs = (Bitmap)Image.FromFile(relPathStr + "SovietSpecialAction.bmp");
                EEGraphics.TransparentSovietControlSAs.MakeTransparent(Color.White);
                EEGraphics.SovietControlSAs = (Bitmap)Image.FromFile(relPathStr + "SovietSpecialAction.bmp");
                EEGraphics.SovietControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.TransparentSovietControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentSovietControlSAs.Height; j++)
                        if (EEGraphics.TransparentSovietControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentSovietControlSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentSovietControlSAs.GetPixel(i, j)));

                // The Italian fields read ItalianSpecialAction.bmp twice. The white key is used
                // here, unlike the black key of the Italian control marker.
                EEGraphics.TransparentItalyControlSAs = (Bitmap)Image.FromFile(relPathStr + "ItalianSpecialAction.bmp");
                EEGraphics.TransparentItalyControlSAs.MakeTransparent(Color.White);
                EEGraphics.ItalyControlSAs = (Bitmap)Image.FromFile(relPathStr + "ItalianSpecialAction.bmp");
                EEGraphics.ItalyControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.TransparentItalyControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentItalyControlSAs.Height; j++)
                        if (EEGraphics.TransparentItalyControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentItalyControlSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentItalyControlSAs.GetPixel(i, j)));

                // The French special-action marker has two loads of FrenchSpecialAction.bmp, keyed
                // on white rather than on the black used for the French control marker.
                EEGraphics.TransparentFrenchControlSAs = (Bitmap)Image.FromFile(relPathStr + "FrenchSpecialAction.bmp");
                EEGraphics.TransparentFrenchControlSAs.MakeTransparent(Color.White);
                EEGraphics.FrenchControlSAs = (Bitmap)Image.FromFile(relPathStr + "FrenchSpecialAction.bmp");
                EEGraphics.FrenchControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.TransparentFrenchControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentFrenchControlSAs.Height; j++)
                        if (EEGraphics.TransparentFrenchControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentFrenchControlSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentFrenchControlSAs.GetPixel(i, j)));

                // The neutral special-action marker has two loads of NeutralSpecialAction.bmp.
                // Neutral has special-action images but no control marker in this class.
                EEGraphics.TransparentNeutralControlSAs = (Bitmap)Image.FromFile(relPathStr + "NeutralSpecialAction.bmp");
                EEGraphics.TransparentNeutralControlSAs.MakeTransparent(Color.White);
                EEGraphics.NeutralControlSAs = (Bitmap)Image.FromFile(relPathStr + "NeutralSpecialAction.bmp");
                EEGraphics.NeutralControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.TransparentNeutralControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.TransparentNeutralControlSAs.Height; j++)
                        if (EEGraphics.TransparentNeutralControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.TransparentNeutralControlSAs.SetPixel(i, j, Color.FromArgb(100, EEGraphics.TransparentNeutralControlSAs.GetPixel(i, j)));

                // Mini images are faded in the loaded bitmap itself, because no opaque mini
                // version is kept. The alpha is 128 here, not 100.
                EEGraphics.MiniTransparentBritishSAs = (Bitmap)Image.FromFile(relPathStr + "MiniBritishSpecialAction.bmp");
                EEGraphics.MiniTransparentBritishSAs.MakeTransparent(Color.White);
                // Worked example: a visible pixel (A255, R0, G0, B180) becomes (A128, R0, G0,
                // B180), about 50% opacity. Pixels that MakeTransparent cleared stay at A 0.
                for (int i = 0; i < EEGraphics.MiniTransparentBritishSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentBritishSAs.Height; j++)
                        if (EEGraphics.MiniTransparentBritishSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentBritishSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentBritishSAs.GetPixel(i, j)));

                // The US mini marker gets the same white key and alpha-128 pass, from
                // MiniUSSpecialAction.bmp.
                EEGraphics.MiniTransparentUSControlSAs = (Bitmap)Image.FromFile(relPathStr + "MiniUSSpecialAction.bmp");
                EEGraphics.MiniTransparentUSControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.MiniTransparentUSControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentUSControlSAs.Height; j++)
                        if (EEGraphics.MiniTransparentUSControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentUSControlSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentUSControlSAs.GetPixel(i, j)));

                // The German mini marker gets the white key and alpha 128, from
                // MiniGermanSpecialAction.bmp.
                EEGraphics.MiniTransparentGermanControlSAs = (Bitmap)Image.FromFile(relPathStr + "MiniGermanSpecialAction.bmp");
                EEGraphics.MiniTransparentGermanControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.MiniTransparentGermanControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentGermanControlSAs.Height; j++)
                        if (EEGraphics.MiniTransparentGermanControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentGermanControlSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentGermanControlSAs.GetPixel(i, j)));

                // The Soviet mini marker gets the white key and alpha 128, from
                // MiniSovietSpecialAction.bmp.
                EEGraphics.MiniTransparentSovietControlSAs = (Bitmap)Image.FromFile(relPathStr + "MiniSovietSpecialAction.bmp");
                EEGraphics.MiniTransparentSovietControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.MiniTransparentSovietControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentSovietControlSAs.Height; j++)
                        if (EEGraphics.MiniTransparentSovietControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentSovietControlSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentSovietControlSAs.GetPixel(i, j)));

                // The Italian mini marker gets the white key and alpha 128, from
                // MiniItalianSpecialAction.bmp.
                EEGraphics.MiniTransparentItalyControlSAs = (Bitmap)Image.FromFile(relPathStr + "MiniItalianSpecialAction.bmp");
                EEGraphics.MiniTransparentItalyControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.MiniTransparentItalyControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentItalyControlSAs.Height; j++)
                        if (EEGraphics.MiniTransparentItalyControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentItalyControlSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentItalyControlSAs.GetPixel(i, j)));

                // The French mini marker gets the white key and alpha 128, from
                // MiniFrenchSpecialAction.bmp.
                EEGraphics.MiniTransparentFrenchControlSAs = (Bitmap)Image.FromFile(relPathStr + "MiniFrenchSpecialAction.bmp");
                EEGraphics.MiniTransparentFrenchControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.MiniTransparentFrenchControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentFrenchControlSAs.Height; j++)
                        if (EEGraphics.MiniTransparentFrenchControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentFrenchControlSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentFrenchControlSAs.GetPixel(i, j)));

                // The neutral mini marker gets the white key and alpha 128. It is the last of the
                // faded images.
                EEGraphics.MiniTransparentNeutralControlSAs = (Bitmap)Image.FromFile(relPathStr + "MiniNeutralSpecialAction.bmp");
                EEGraphics.MiniTransparentNeutralControlSAs.MakeTransparent(Color.White);
                for (int i = 0; i < EEGraphics.MiniTransparentNeutralControlSAs.Width; i++)
                    for (int j = 0; j < EEGraphics.MiniTransparentNeutralControlSAs.Height; j++)
                        if (EEGraphics.MiniTransparentNeutralControlSAs.GetPixel(i, j).A != 0x0)
                            EEGraphics.MiniTransparentNeutralControlSAs.SetPixel(i, j, Color.FromArgb(128, EEGraphics.MiniTransparentNeutralControlSAs.GetPixel(i, j)));
                #endregion

                #region Beachheads
                // Beachhead images are keyed on white, with no extra fading.
                EEGraphics.axisBeachhead = (Bitmap)Image.FromFile(relPathStr + "axisBeachhead.bmp");
                EEGraphics.axisBeachhead.MakeTransparent(Color.White);

                EEGraphics.sovietBeachHead = (Bitmap)Image.FromFile(relPathStr + "sovietBeachHead.bmp");
                EEGraphics.sovietBeachHead.MakeTransparent(Color.White);

                // The file is named wAllies… while the field is wAllied….
                EEGraphics.wAlliedBeachHead = (Bitmap)Image.FromFile(relPathStr + "wAlliesBeachHead.bmp");
                EEGraphics.wAlliedBeachHead.MakeTransparent(Color.White);
                #endregion

                #region Weather Markers
                // Weather markers are keyed on white.
                EEGraphics.ClearWeatherMarker = (Bitmap)Image.FromFile(relPathStr + "ClearWeatherMarker.bmp");
                EEGraphics.ClearWeatherMarker.MakeTransparent(Color.White);

                EEGraphics.LtMudWeatherMarker = (Bitmap)Image.FromFile(relPathStr + "LtMudWeatherMarker.bmp");
                EEGraphics.LtMudWeatherMarker.MakeTransparent(Color.White);

                EEGraphics.MudWeatherMarker = (Bitmap)Image.FromFile(relPathStr + "MudWeatherMarker.bmp");
                EEGraphics.MudWeatherMarker.MakeTransparent(Color.White);

                // The snow marker's file name carries an extra "Turn" that the field name does
                // not.
                EEGraphics.SnowWeatherMarker = (Bitmap)Image.FromFile(relPathStr + "SnowWeatherTurnMarker.bmp");
                EEGraphics.SnowWeatherMarker.MakeTransparent(Color.White);
                #endregion

                #region Misc Info Markers
                // The out-of-supply image is read from OOS.bmp and keyed on white.
                EEGraphics.OutOfSupply = (Bitmap)Image.FromFile(relPathStr + "OOS.bmp");
                EEGraphics.OutOfSupply.MakeTransparent(Color.White);

                EEGraphics.OutOfSupplyMoved = (Bitmap)Image.FromFile(relPathStr + "OOSMoved.bmp");
                EEGraphics.OutOfSupplyMoved.MakeTransparent(Color.White);

                EEGraphics.unitFired = (Bitmap)Image.FromFile(relPathStr + "unitFired.bmp");
                EEGraphics.unitFired.MakeTransparent(Color.White);

                // No MakeTransparent call is made here or for heavyFieldFortification, so both
                // fortification images keep opaque white backgrounds.
                EEGraphics.fieldFortification = (Bitmap)Image.FromFile(relPathStr + "fieldFortification.bmp");

                // This image skips the white key, and its loop has no A != 0 test, so every pixel
                // is set to alpha 100. For example, a white pixel read as (A255, R255, G255, B255)
                // becomes (A100, R255, G255, B255), a faint white haze rather than a see-through
                // hole.
                EEGraphics.axisMinorStep = (Bitmap)Image.FromFile(relPathStr + "axisMinorStep.bmp");
                for (int i = 0; i < EEGraphics.axisMinorStep.Width; i++)
                    for (int j = 0; j < EEGraphics.axisMinorStep.Height; j++)
                        EEGraphics.axisMinorStep.SetPixel(i, j, Color.FromArgb(100, EEGraphics.axisMinorStep.GetPixel(i, j)));

                // Loaded without any transparency, matching fieldFortification.
                EEGraphics.heavyFieldFortification = (Bitmap)Image.FromFile(relPathStr + "heavyFieldFortification.bmp");
                #endregion

                #region Dice
                // Twelve dice faces, six red and six white, read from files that start with the
                // digit 1 through 6. None is made transparent.
                EEGraphics.oneSidedDiceRed = (Bitmap)Image.FromFile(relPathStr + "1SidedDiceRed.bmp");
                EEGraphics.twoSidedDiceRed = (Bitmap)Image.FromFile(relPathStr + "2SidedDiceRed.bmp");
                EEGraphics.threeSidedDiceRed = (Bitmap)Image.FromFile(relPathStr + "3SidedDiceRed.bmp");
                EEGraphics.fourSidedDiceRed = (Bitmap)Image.FromFile(relPathStr + "4SidedDiceRed.bmp");
                EEGraphics.fiveSidedDiceRed = (Bitmap)Image.FromFile(relPathStr + "5SidedDiceRed.bmp");
                EEGraphics.sixSidedDiceRed = (Bitmap)Image.FromFile(relPathStr + "6SidedDiceRed.bmp");
                EEGraphics.oneSidedDiceWhite = (Bitmap)Image.FromFile(relPathStr + "1SidedDiceWhite.bmp");
                EEGraphics.twoSidedDiceWhite = (Bitmap)Image.FromFile(relPathStr + "2SidedDiceWhite.bmp");
                EEGraphics.threeSidedDiceWhite = (Bitmap)Image.FromFile(relPathStr + "3SidedDiceWhite.bmp");
                EEGraphics.fourSidedDiceWhite = (Bitmap)Image.FromFile(relPathStr + "4SidedDiceWhite.bmp");
                EEGraphics.fiveSidedDiceWhite = (Bitmap)Image.FromFile(relPathStr + "5SidedDiceWhite.bmp");
                EEGraphics.sixSidedDiceWhite = (Bitmap)Image.FromFile(relPathStr + "6SidedDiceWhite.bmp");
                #endregion

                #region Fixed Longterm Weather
                // The fixed long-term weather images are keyed on white. Their files drop the
                // "Weather" suffix that the fields carry.
                EEGraphics.ClearAllWeather = (Bitmap)Image.FromFile(relPathStr + "ClearAll.bmp");
                EEGraphics.ClearAllWeather.MakeTransparent(Color.White);

                EEGraphics.ClearWestSouthLtMudEastWeather = (Bitmap)Image.FromFile(relPathStr + "ClearWestSouthLtMudEast.bmp");
                EEGraphics.ClearWestSouthLtMudEastWeather.MakeTransparent(Color.White);

                EEGraphics.SnowEastWestLtMudSouthWeather = (Bitmap)Image.FromFile(relPathStr + "SnowEastWestLtMudSouth.bmp");
                EEGraphics.SnowEastWestLtMudSouthWeather.MakeTransparent(Color.White);

                EEGraphics.VariableWeather = (Bitmap)Image.FromFile(relPathStr + "VariableWeather.bmp");
                EEGraphics.VariableWeather.MakeTransparent(Color.White);
                #endregion

                // This line is reached only when every load, key and fade above completed without
                // an exception. Each bitmap field declared in this class has then been assigned.
                return true;
            }
            catch
            {
                // The catch names no exception type, so any failure inside the try ends up here: a
                // missing or undecodable file, a bad cast, or a pixel call. The exception object
                // is discarded, and the user sees only this one modal message.
                MessageBox.Show("One or more required BMP bitmap files were not found!  Aborting game.", "Missing files", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Callers get false from here and also from the missing-folder check above. The
                // return value alone does not tell them which case happened, or whether the
                // message box was shown.
                return false;
            }
        }
    }
}
