using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    class PlayingPieceGraphics
    {
        #region Code to store and retrieve local images
        public PlayingPieceGraphics() { }

        public const string ASW_IMAGE_KEY = "ASWIMAGE";
        public const string WALLIED_BOMBER_IMAGE_KEY = "WALLIEDBOMBERIMAGE";
        public const string GERMAN_BOMBER_IMAGE_KEY = "GERMANBOMBERIMAGE";
        public const string WALLIED_FIGHTER_IMAGE_KEY = "WALLIEDFIGHTERIMAGE";
        public const string GERMAN_FIGHTER_IMAGE_KEY = "GERMANFIGHTERIMAGE";
        public const string WALLIED_FLAK_IMAGE_KEY = "WALLIEDFLAKIMAGE";
        public const string GERMAN_FLAK_IMAGE_KEY = "GERMANFLAKIMAGE";
        public const string FORTIFICATION_IMAGE_KEY = "FORTIFICATIONIMAGE";
        public const string HEAVYFORTIFICATION_IMAGE_KEY = "HEAVYFORTIFICATIONIMAGE";
        public const string UBOAT_IMAGE_KEY = "UBOATIMAGE";
        public const string V1_IMAGE_KEY = "V1IMAGE";
        public const string V2_IMAGE_KEY = "V2IMAGE";
        /// <summary>
        /// Offset constants. Only the shown literals (2 and 5) are used in PaintBlock; these fields
        /// are not read here.
        /// </summary>
        private const int MULT_BLOCK_BACKING_SIZE = 2;
        public const int BLOCK_BACKING_SIZE = 5;
        /// <summary>
        /// Public step value for stacking GSUs; it is not used in this file.
        /// </summary>
        public const int GSUStackIncrement = 5;
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the image of the block as it would appear in a block face
        /// </summary>
        /// <param name="block">The block to get the image of the block face of</param>
        /// <returns>The image of the block face</returns>
        private static Bitmap GetBlockImage(Block block)
        {
            // Neutral minor countries share one set of neutral bitmaps, so their blocks look alike
            // apart from type and strength.
            switch (block.CountryOwner)
            {
                #region Countries that have bitmaps in the form of CountryInf etc
                case MapInfo.CountryID.Belgium:
                case MapInfo.CountryID.Netherlands:
                case MapInfo.CountryID.Spain:
                case MapInfo.CountryID.Portugal:
                case MapInfo.CountryID.Denmark:
                case MapInfo.CountryID.Norway:
                case MapInfo.CountryID.Sweden:
                case MapInfo.CountryID.Poland:
                case MapInfo.CountryID.Switzerland:
                case MapInfo.CountryID.Yugoslavia:
                case MapInfo.CountryID.Greece:
                case MapInfo.CountryID.Turkey:
                    switch (block.getBlockType())
                    {
                        // Neutral armor and cavalry are drawn as 2-step whatever their
                        // MaxStrength.
                        case Block.BlockType.armor:
                            //It must be a 2 step armor
                            return EEGraphics.Neutral2StepArmor;
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Neutral2StepInf;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Neutral3StepInf;
                            break;
                        case Block.BlockType.cavalry:
                            //It must be a 2 step cavalry
                            return EEGraphics.Neutral2StepCavalry;
                    }
                    break;
                #endregion
                // Every Bulgarian block gets the 2-step infantry face, whatever its type or
                // strength.
                case MapInfo.CountryID.Bulgaria:
                    //Another cheat, only bulgarian unit is a 2 step infantry
                    return EEGraphics.Bulg2StepInf;
                // The Finnish face depends only on MaxStrength, 2 to 4; block type is not checked.
                case MapInfo.CountryID.Finland:
                    if (block.MaxStrength == 2)
                        return EEGraphics.Fin2StepInf;
                    else if (block.MaxStrength == 3)
                        return EEGraphics.Fin3StepInf;
                    else if (block.MaxStrength == 4)
                        return EEGraphics.Fin4StepInf;
                    break;
                case MapInfo.CountryID.France:
                case MapInfo.CountryID.VichyFrance:
                case MapInfo.CountryID.FreeFrance:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 2)
                                return EEGraphics.French2StepInf;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.French3StepInf;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.French4StepInf;
                            break;
                        case Block.BlockType.armor:
                            if (block.MaxStrength == 2)
                                return EEGraphics.French2StepArmor;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.French3StepArmor;
                            break;
                    }
                    break;
                case MapInfo.CountryID.Germany:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.militia:
                            if (block.MaxStrength == 1)
                                return EEGraphics.German1StepMilitia;
                            else if (block.MaxStrength == 2)
                                return EEGraphics.German2StepMilitia;
                            break;
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 2)
                                return EEGraphics.German2StepInf;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.German3StepInf;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.Geman4StepInf;
                            break;
                        case Block.BlockType.cavalry:
                            return EEGraphics.German2StepCavalry;
                        case Block.BlockType.armor:
                            if (block.MaxStrength == 3)
                                return EEGraphics.German3StepArmor;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.German4StepArmor;
                            break;
                        case Block.BlockType.airborne:
                            if (block.MaxStrength == 2)
                                return EEGraphics.German2StepAirBorne;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.German3StepAirBorne;
                            break;
                        case Block.BlockType.eliteInfantry:
                            // German elite infantry always gets the 4-step face, whatever its
                            // MaxStrength.
                            return EEGraphics.Geman4StepEliteInf;
                        case Block.BlockType.eliteArmor:
                            // Any MaxStrength other than 3 falls to the 4-step elite armor face,
                            // so this case never reaches the exception.
                            if (block.MaxStrength == 3)
                                return EEGraphics.German3StepEliteArmor;
                            else
                                return EEGraphics.German4StepEliteArmor;
                    }
                    break;
                case MapInfo.CountryID.GreatBritain:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.militia:
                            if (block.MaxStrength == 1)
                                return EEGraphics.British1StepMilitia;
                            else if (block.MaxStrength == 2)
                                return EEGraphics.British2StepMilitia;
                            break;
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 3)
                                return EEGraphics.British3StepInf;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.British4StepInf;
                            break;
                        case Block.BlockType.armor:
                            if (block.MaxStrength == 3)
                                return EEGraphics.British3StepArmor;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.British4StepArmor;
                            break;
                        case Block.BlockType.airborne:
                            if (block.MaxStrength == 2)
                                return EEGraphics.British2StepAirBorne;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.British3StepAirBorne;
                            break;
                    }
                    break;
                // The block type is not checked here; only MaxStrength 2 or 3 gives a face.
                case MapInfo.CountryID.Hungary:
                    //All Hungarian units are infantry
                    if (block.MaxStrength == 2)
                        return EEGraphics.Hung2StepInf;
                    else if (block.MaxStrength == 3)
                        return EEGraphics.Hung3StepInf;
                    break;
                case MapInfo.CountryID.Italy:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Ita2StepInf;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Ita3StepInf;
                            break;
                        case Block.BlockType.armor:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Ita2StepArmor;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Ita3StepArmor;
                            break;
                        case Block.BlockType.airborne:
                            // Italian airborne always gets the 2-step face.
                            return EEGraphics.Ita2StepAirborne;
                    }
                    break;
                case MapInfo.CountryID.Rumania:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Rum2StepInf;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Rum3StepInf;
                            break;
                        case Block.BlockType.armor:
                            //only 2 step armor
                            return EEGraphics.Rum2StepArmor;
                    }
                    break;
                case MapInfo.CountryID.USA:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 3)
                                return EEGraphics.US3StepInf;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.US4StepInf;
                            break;
                        case Block.BlockType.armor:
                            if (block.MaxStrength == 3)
                                return EEGraphics.US3StepArmor;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.US4StepArmor;
                            break;
                        case Block.BlockType.airborne:
                            if (block.MaxStrength == 2)
                                return EEGraphics.US2StepAirBorne;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.US3StepAirBorne;
                            break;
                    }
                    break;
                case MapInfo.CountryID.USSR:
                    switch (block.getBlockType())
                    {
                        case Block.BlockType.infantry:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Soviet2StepInf;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Soviet3StepInf;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.Soviet4StepInf;
                            break;
                        case Block.BlockType.armor:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Soviet2StepArmor;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Soviet3StepArmor;
                            else if (block.MaxStrength == 4)
                                return EEGraphics.Soviet4StepArmor;
                            break;
                        case Block.BlockType.cavalry:
                            // Soviet cavalry always gets the 3-step face, and Soviet elite units
                            // always get the 4-step faces.
                            return EEGraphics.Soviet3StepCavalry;
                        case Block.BlockType.airborne:
                            if (block.MaxStrength == 2)
                                return EEGraphics.Soviet2StepAirBorne;
                            else if (block.MaxStrength == 3)
                                return EEGraphics.Soviet3StepAirBorne;
                            break;
                        case Block.BlockType.eliteInfantry:
                            return EEGraphics.Soviet4StepEliteInf;
                        case Block.BlockType.eliteArmor:
                            return EEGraphics.Soviet4StepEliteArmor;
                    }
                    break;
            }
            // This is reached by any country, type and MaxStrength combination not matched above,
            // including a country with no case at all.
            throw new Exception("Invalid block type and max strength");
        }

        
        /// <summary>
        /// Gets the image of a hidden block 
        /// </summary>
        /// <param name="block">The block to get the hidden image for ( should be an opposite side block)</param>
        /// <returns>The bitmap to paint on a block face</returns>
        private static Bitmap GetHiddenBlockImage(Block block)
        {
            switch (block.CountryOwner)
            {
                #region Countries with bitmaps in the form of CountryInf etc
                case MapInfo.CountryID.Belgium:
                case MapInfo.CountryID.Netherlands:
                case MapInfo.CountryID.Spain:
                case MapInfo.CountryID.Portugal:
                case MapInfo.CountryID.Denmark:
                case MapInfo.CountryID.Norway:
                case MapInfo.CountryID.Sweden:
                case MapInfo.CountryID.Poland:
                case MapInfo.CountryID.Switzerland:
                case MapInfo.CountryID.Yugoslavia:
                case MapInfo.CountryID.Greece:
                case MapInfo.CountryID.Turkey:
                    return EEGraphics.NeutralHiddenBlock;
                #endregion

                #region Countries with separate bitmaps for each block type and Max Side
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    return EEGraphics.AxisMinorHiddenBlock;
                #endregion

                case MapInfo.CountryID.France:
                case MapInfo.CountryID.VichyFrance:
                case MapInfo.CountryID.FreeFrance:
                    return EEGraphics.FrenchHiddenBlock;
                case MapInfo.CountryID.Germany:
                    if (block.getBlockType() == Block.BlockType.eliteArmor ||
                        block.getBlockType() == Block.BlockType.eliteInfantry)
                        return EEGraphics.GermanEliteHiddenBlock;
                    else
                        return EEGraphics.GermanHiddenBlock;
                case MapInfo.CountryID.GreatBritain:
                    return EEGraphics.BritishHiddenBlock;
                case MapInfo.CountryID.Italy:
                    return EEGraphics.ItaHiddenBlock;
                case MapInfo.CountryID.USA:
                    return EEGraphics.USHiddenBlock;
                case MapInfo.CountryID.USSR:
                    if (block.getBlockType() == Block.BlockType.eliteArmor ||
                        block.getBlockType() == Block.BlockType.eliteInfantry)
                        return EEGraphics.SovietEliteHiddenBlock;
                    else
                        return EEGraphics.SovietHiddenBlock;
            }
            // If the block is not part of a country we have defined for then just return null
            return null;
        }

        /// <summary>
        /// Returns the backing for the block's country, using the stacked variant when multBacking
        /// is true. Germany and the USSR use a separate backing for elite armor and infantry.
        /// Unknown countries give null.
        /// </summary>
        private static Bitmap GetBlockBackImage(Block block, bool multBacking)
        {
            switch (block.CountryOwner)
            {
                #region Countries that have bitmaps in the form of CountryInf etc
                case MapInfo.CountryID.Belgium:
                case MapInfo.CountryID.Netherlands:
                case MapInfo.CountryID.Spain:
                case MapInfo.CountryID.Portugal:
                case MapInfo.CountryID.Denmark:
                case MapInfo.CountryID.Norway:
                case MapInfo.CountryID.Sweden:
                case MapInfo.CountryID.Poland:
                case MapInfo.CountryID.Switzerland:
                case MapInfo.CountryID.Yugoslavia:
                case MapInfo.CountryID.Greece:
                case MapInfo.CountryID.Turkey:
                    if (multBacking)
                        return EEGraphics.NeutralMultBlockBacking;
                    else
                        return EEGraphics.NeutralBlockBacking;
                #endregion
                #region countries with separate bitmaps for each block type and Max Side
                case MapInfo.CountryID.Finland:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    if (multBacking)
                        return EEGraphics.AxisMultMinorBlockBacking;
                    else
                        return EEGraphics.AxisMinorBlockBacking;
                #endregion
                case MapInfo.CountryID.France:
                case MapInfo.CountryID.VichyFrance:
                case MapInfo.CountryID.FreeFrance:
                    if (multBacking)
                        return EEGraphics.FrenchMultBlockBacking;
                    else
                        return EEGraphics.FrenchBlockBacking;
                case MapInfo.CountryID.Germany:
                    if (block.getBlockType() == Block.BlockType.eliteArmor ||
                        block.getBlockType() == Block.BlockType.eliteInfantry)
                    {
                        if (multBacking)
                            return EEGraphics.GermanMultEliteBlockBacking;
                        else
                            return EEGraphics.GermanEliteBlockBacking;
                    }
                    else
                    {
                        if (multBacking)
                            return EEGraphics.GermanMultBlockBacking;
                        else
                            return EEGraphics.GermanBlockBacking;
                    }
                case MapInfo.CountryID.GreatBritain:
                    if (multBacking)
                        return EEGraphics.BritishMultBlockBacking;
                    else
                        return EEGraphics.BritishBlockBacking;
                case MapInfo.CountryID.Italy:
                    if (multBacking)
                        return EEGraphics.ItaMultBlockBacking;
                    else
                        return EEGraphics.ItaBlockBacking;
                case MapInfo.CountryID.USA:
                    if (multBacking)
                        return EEGraphics.USMultBlockBacking;
                    else
                        return EEGraphics.USBlockBacking;
                case MapInfo.CountryID.USSR:
                    if (block.getBlockType() == Block.BlockType.eliteArmor ||
                        block.getBlockType() == Block.BlockType.eliteInfantry)
                    {
                        if (multBacking)
                            return EEGraphics.SovietEliteMultBlockBacking;
                        else
                            return EEGraphics.SovietEliteBlockBacking;
                    }
                    else
                    {
                        if (multBacking)
                            return EEGraphics.SovietMultBlockBacking;
                        else
                            return EEGraphics.SovietBlockBacking;
                    }
            }
            // If the block is not part of a country we have defined for then just return null
            return null;
        }

        /// <summary>
        /// Gets the GSU Image for the passed in Ground Support Unit
        /// </summary>
        /// <param name="GSU">The GSU whose image to get</param>
        /// <returns>The image of the GSU</returns>
        private static Bitmap GetGSUImage(GroundSupportUnit GSU, bool Dogfight)
        {
            switch (GSU.CountryOwner)
            {
                case MapInfo.CountryID.France:
                    if (Dogfight)
                        return EEGraphics.FrenchGSUDogfight;
                    else
                        return EEGraphics.FrenchGSUGroundSupport;
                case MapInfo.CountryID.Germany:
                    if (Dogfight)
                        return EEGraphics.GermanGSUDogFight;
                    else
                        return EEGraphics.GermanGSUGroundSupport;
                case MapInfo.CountryID.GreatBritain:
                    if (Dogfight)
                        return EEGraphics.BritishGSUDogfight;
                    else
                        return EEGraphics.BritishGSUGroundSupport;
                case MapInfo.CountryID.Italy:
                    if (Dogfight)
                        return EEGraphics.ItaGSU;
                    else
                        return EEGraphics.ItaGSUGroundSupport;
                case MapInfo.CountryID.USA:
                    if (Dogfight)
                        return EEGraphics.USGSUDogfight;
                    else
                        return EEGraphics.USGSUGroundSupport;
                case MapInfo.CountryID.USSR:
                    if (Dogfight)
                        return EEGraphics.SovietGSUDogfight;
                    else
                        return EEGraphics.SovietGSUGroundSupport;
            }
            throw new Exception("Invalid GSU");
        }
        #endregion

        #region Public Methods (Painting)

        public static void PaintBlockFace(Graphics g, Block block, Rectangle rectToDrawOn, bool hideBlocks)
        {
            // Get the background image
            Bitmap blockImagBackground;
            // When hideBlocks is true the opponent's view is shown: a hidden face per country or
            // side in place of the real face, which would reveal type and strength.
            if (hideBlocks)
                blockImagBackground = GetHiddenBlockImage(block);
            else                
                blockImagBackground = GetBlockImage(block);
     
            // Clone so the rotation below acts on a private copy; RotateFlip on the shared
            // EEGraphics bitmap itself would leave every later draw of that piece turned. The
            // clone is disposed after drawing.
            Bitmap rotateBlocks = (Bitmap)blockImagBackground.Clone();
            //Rotate the clone to represent the block step loss
            switch (block.MaxStrength - block.CurrentStrength)
            {
                case 1:
                    rotateBlocks.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                case 2:
                    rotateBlocks.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 3:
                    rotateBlocks.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
            }

            g.DrawImage(rotateBlocks, rectToDrawOn);
            rotateBlocks.Dispose();
        }

        public static void PaintBlock(Graphics g, Block block, Point ptToDrawAt, int numBlocks,bool hideBlocks)
        {
            // Get the background image
            Bitmap blockImagBackground;
            // For countries with no case in GetHiddenBlockImage the hidden image is null, and the
            // Clone call below throws.
            if (hideBlocks)
                blockImagBackground = GetHiddenBlockImage(block);
            else                
                blockImagBackground = GetBlockImage(block);
            
            // get the backing image
            Bitmap blockBackingImage = GetBlockBackImage(block, (numBlocks > 1));

            // Clone so the step-loss rotation does not change the shared EEGraphics bitmap. The
            // clone is disposed at the end of the method.
            Bitmap rotateBlocks = (Bitmap)blockImagBackground.Clone();
            //Rotate the clone to represent the block step loss
            switch (block.MaxStrength - block.CurrentStrength)
            {
                case 1:
                    rotateBlocks.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                case 2:
                    rotateBlocks.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 3:
                    rotateBlocks.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
            }

            // ptToDrawAt is the centre of the block, so half the rotated size is subtracted to get
            // the top-left corner. For example, a 40x40 face at (100,100) is drawn from (80,80).
            // The later supply and backing offsets are measured from this corner.
            ptToDrawAt.X -= rotateBlocks.Width / 2;
            ptToDrawAt.Y -= rotateBlocks.Height / 2;

            g.DrawImage(rotateBlocks, ptToDrawAt);
            if (block.OutOfSupply)
            {
                Point drawPt = new Point(ptToDrawAt.X, ptToDrawAt.Y);
                // This puts the out-of-supply marker against the bottom edge of the face: the top
                // is the face height minus the OutOfSupply height. The OOSMoved image is assumed
                // to be the same height.
                drawPt.Y += rotateBlocks.Height - EEGraphics.OutOfSupply.Height;
                if(block.OutOfSupplyState == PlayingPiece.OOSState.OOSMoved)
                    g.DrawImage(EEGraphics.OutOfSupplyMoved, drawPt);
                else
                    g.DrawImage(EEGraphics.OutOfSupply, drawPt);
            }

            //Draw the backing behind the clone
            if (numBlocks > 1)
            {
                // Each extra block in a stack adds one backing, moved 1 px right and 2 px up from
                // the one before. For numBlocks = 3 there are two backings, at (+1,-2) and (+2,-4)
                // from the face corner. The loop runs numBlocks - 1 times.
                ptToDrawAt.Y -= 2;
                ptToDrawAt.X += 1;

                while (numBlocks > 1)
                {
                    g.DrawImage(blockBackingImage, ptToDrawAt);
                    ptToDrawAt.X += 1;
                    ptToDrawAt.Y -= 2;
                    numBlocks--;
                }
            }
            else
            {
                // A single block still gets one backing, set 5 px up and 1 px right, so it does
                // not look flat. This path also runs when numBlocks is 0 or negative.
                ptToDrawAt.Y -= 5;
                ptToDrawAt.X += 1;
                g.DrawImage(blockBackingImage, ptToDrawAt);
            }

            rotateBlocks.Dispose();
           
        }

        /// <summary>
        /// The image is stretched to fill rectToDrawOn, so this is used where a fixed cell size
        /// matters more than the real image size.
        /// </summary>
        public static void PaintGSUFace(Graphics g, GroundSupportUnit GSU, Rectangle rectToDrawOn, bool dogfight)
        {
            Bitmap GSUImage = GetGSUImage(GSU, dogfight);
            g.DrawImage(GSUImage, rectToDrawOn);
        }

        public static void PaintGSU(Graphics g, GroundSupportUnit GSU, Point ptToDrawAt, bool dogfight)
        {
            Bitmap GSUImage = GetGSUImage(GSU, dogfight);

            // Centres the image on ptToDrawAt in the same way as PaintBlock.
            ptToDrawAt.X -= GSUImage.Width / 2;
            ptToDrawAt.Y -= GSUImage.Height / 2;

            g.DrawImage(GSUImage, ptToDrawAt);
            if (GSU.OutOfSupply)
            {
                Point drawPoint = new Point(ptToDrawAt.X, ptToDrawAt.Y);
                // The GSU out-of-supply marker is centred vertically on the image, unlike blocks
                // and fleets, where it sits on the bottom edge.
                drawPoint.Y += GSUImage.Height /2 - EEGraphics.OutOfSupply.Height/2;
                if (GSU.OutOfSupplyState == PlayingPiece.OOSState.OOSMoved)
                    g.DrawImage(EEGraphics.OutOfSupplyMoved, drawPoint);
                else
                    g.DrawImage(EEGraphics.OutOfSupply, drawPoint);
            }
        }

        /// <summary>
        /// This overload always draws the dogfight image.
        /// </summary>
        public static void PaintGSU(Graphics g, GroundSupportUnit GSU, Point ptToDrawAt)
        {
            PaintGSU(g, GSU, ptToDrawAt, true);
        }

        /// <summary>
        /// Paints the given playing piece on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="playingPiece">The playing piece to paint</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintPlayingPiece(Graphics g, PlayingPiece playingPiece, Point ptToDrawAt)
        {
            if (playingPiece is GroundSupportUnit)
            {
                PaintGSU(g, (GroundSupportUnit)playingPiece, ptToDrawAt);                 
            }
            else if (playingPiece is Block)
            {
                PaintBlock(g, (Block)playingPiece, ptToDrawAt, 1, false);                
            }
            else if (playingPiece is FleetPoint)
            {
                PaintFleetPoint(g, (FleetPoint)playingPiece, ptToDrawAt);             
            }
            return;
        }

        /// <summary>
        /// Paints the given fleet Point on the passed in graphics surface on the given rectangle
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="fleetPoint">The Fleet Point to paint</param>
        /// <param name="rectToDrawOn">The rectangle to draw on</param>
        /// <exception cref="Exception">Thrown when an invalid country is drawn</exception>
        public static void PaintFleetPointFace(Graphics g, FleetPoint fleetPoint, Rectangle rectToDrawOn)
        {
            Bitmap fleetImage = null;
            switch (fleetPoint.CountryOwner)
            {
                case MapInfo.CountryID.GreatBritain:
                case MapInfo.CountryID.USA:
                    if (fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.USBritishFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.USBritishFleetPoint;

                    break;
                case MapInfo.CountryID.France:
                    if (fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.FrenchFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.FrenchFleetPoint;
                    break;
                case MapInfo.CountryID.Germany:
                    if (fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.GermanFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.GermanFleetPoint;
                    break;
                case MapInfo.CountryID.Italy:
                    if (fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.ItaFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.ItaFleetPoint;
                    break;
                case MapInfo.CountryID.USSR:
                    if (fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.SovietFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.SovietFleetPoint;
                    break;
                default:
                    throw new Exception("Attempted to draw invalid fleet point");
            }

            if (fleetImage != null)
            {
                g.DrawImage(fleetImage, rectToDrawOn);
            }
        }
        /// <summary>
        /// Paints the given fleet point on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="fleetPoint">The fleet point to paint</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <exception cref="Exception">Thrown when trying to paint a fleet point from an invalid country</exception>
        public static void PaintFleetPoint(Graphics g, FleetPoint fleetPoint, Point ptToDrawAt)
        {
            Bitmap fleetImage = null;
            switch (fleetPoint.CountryOwner)
            {
                case MapInfo.CountryID.GreatBritain:
                case MapInfo.CountryID.USA:
                    if(fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.USBritishFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.USBritishFleetPoint; 

                    break;
                case MapInfo.CountryID.France:
                    if(fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.FrenchFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.FrenchFleetPoint;
                    break;
                case MapInfo.CountryID.Germany:
                    if(fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.GermanFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.GermanFleetPoint;
                    break;
                case MapInfo.CountryID.Italy:
                    if(fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.ItaFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.ItaFleetPoint;
                    break;
                case MapInfo.CountryID.USSR:
                    if(fleetPoint.WithoutTransport)
                        fleetImage = EEGraphics.SovietFleetPointWOutTrans;
                    else
                        fleetImage = EEGraphics.SovietFleetPoint;
                    break;
                default:
                    throw new Exception("Attempted to draw invalid fleet point");
            }

            if (fleetImage != null)
            {
                ptToDrawAt.X -= fleetImage.Width / 2;
                ptToDrawAt.Y -= fleetImage.Height / 2;

                g.DrawImage(fleetImage, ptToDrawAt);
            }

            // Measured from the corner computed above, so the marker sits on the bottom edge of
            // the fleet image. Fleets never use the OOSMoved image.
            if (fleetPoint.OutOfSupply)
            {
                Point drawPoint = new Point(ptToDrawAt.X, ptToDrawAt.Y);
                drawPoint.Y += fleetImage.Height - EEGraphics.OutOfSupply.Height;
                g.DrawImage(EEGraphics.OutOfSupply, drawPoint);
            }
        }

        /// <summary>
        /// Paints the given Information Track Marker on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="infoTrackMarker">The information track marker to paint</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintInfoTrackMarker(Graphics g, InfoTrackMarker infoTrackMarker, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the center of the bitmap
            ptToDrawAt.X -= GetMarkerSize().Width / 2;
            // Every info track image is centred using the marker size, which is taken from a fleet
            // point image. Images of another size would be placed off-centre.
            ptToDrawAt.Y -= GetMarkerSize().Height / 2;

            // An enum value with no case draws nothing.
            switch (infoTrackMarker)
            {
                case InfoTrackMarker.BritASW:
                    g.DrawImage(EEGraphics.BritishASWLevel, ptToDrawAt);
                    break;
                case InfoTrackMarker.BritishFlak:
                    g.DrawImage(EEGraphics.BritishFlakPoints, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanBomber:
                    g.DrawImage(EEGraphics.GermanBomberPoints, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanFighter:
                    g.DrawImage(EEGraphics.GermanFighterPoints, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanFlak:
                    g.DrawImage(EEGraphics.GermanFlakPoints, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanUBoats:
                    g.DrawImage(EEGraphics.GermanUBoatPoints, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanUBoats30:
                    g.DrawImage(EEGraphics.GermanUBoatPoints30, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanV1:
                    g.DrawImage(EEGraphics.GermanV1Points, ptToDrawAt);
                    break;
                case InfoTrackMarker.GermanV2:
                    g.DrawImage(EEGraphics.GermanV2Points, ptToDrawAt);
                    break;
                case InfoTrackMarker.WAlliedBomberPoints:
                    g.DrawImage(EEGraphics.WesternAlliedBomberPoints, ptToDrawAt);
                    break;
                case InfoTrackMarker.WAlliedFigtherPoints:
                    g.DrawImage(EEGraphics.WesternAlliedFighterPoints, ptToDrawAt);
                    break;
            }
        }

        /// <summary>
        /// Paints the current turn marker on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <param name="alliedTurn">Whether it is the allies turn or not</param>
        public static void PaintTurnMarker(Graphics g, Point ptToDrawAt, bool alliedTurn)
        {
            if (alliedTurn)
                g.DrawImage(EEGraphics.AlliedTurnMarker, ptToDrawAt);
            else
                g.DrawImage(EEGraphics.AxisTurnMarker, ptToDrawAt);
        }

        /// <summary>
        /// Paints the next fleets allowed marker for the given country on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <param name="country">The country to draw the next fleets allowed marker for</param>
        /// <exception cref="InvalidOperationException">Thrown when an invalid country is passed in</exception>
        public static void PaintNextFleetAllowed(Graphics g, Point ptToDrawAt, MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.France:
                    g.DrawImage(EEGraphics.FrenchNextFleetAllowed, ptToDrawAt);
                    break;
                case MapInfo.CountryID.Germany:
                    g.DrawImage(EEGraphics.GermanNextFleetAllowed, ptToDrawAt);
                    break;
                case MapInfo.CountryID.GreatBritain:
                    g.DrawImage(EEGraphics.BritishNextFleetAllowed, ptToDrawAt);
                    break;
                case MapInfo.CountryID.Italy:
                    g.DrawImage(EEGraphics.ItaNextFleetAllowed, ptToDrawAt);
                    break;
                case MapInfo.CountryID.USA:
                    g.DrawImage(EEGraphics.USNextFleetAllowed, ptToDrawAt);
                    break;
                case MapInfo.CountryID.USSR:
                    g.DrawImage(EEGraphics.SovietNextFleetAllowed, ptToDrawAt);
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Paints the next ASW allowed marker on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintNextASWAllowed(Graphics g, Point ptToDrawAt)
        {
            g.DrawImage(EEGraphics.BritishNextASWAllowed, ptToDrawAt);
        }

        /// <summary>
        /// Paints the next flak allowed marker for the given country on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <param name="country">The country to draw the next flak allowed marker for</param>
        /// <exception cref="InvalidOperationException">Thrown when invalid country parameter is passed in</exception>
        public static void PaintNextFlakAllowed(Graphics g, Point ptToDrawAt, MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Germany:
                    g.DrawImage(EEGraphics.GermanNextFlakAllowed, ptToDrawAt);
                    break;
                case MapInfo.CountryID.GreatBritain:
                    g.DrawImage(EEGraphics.BritishNextFlakAllowed, ptToDrawAt);
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns the size of the build restriction markers
        /// </summary>
        /// <returns>Returns the size of the build restriction markers</returns>
        public static Size GetBuildRestrictionMarkerSize()
        {
            return EEGraphics.BritishNextFleetAllowed.Size;
        }

        /// <summary>
        /// Paints the given control marker on the given graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint the marker on </param>
        /// <param name="country">The country whose control marker is being painted</param>
        /// <param name="ptToDrawAt">The point where the center of the control marker will be painted</param>
        /// <param name="transparent">Whether the marker should be transparent or not</param>
        /// <returns>Nothing is returned</returns>
        public static void PaintControlMarker(Graphics g, MapInfo.CountryID country, Point ptToDrawAt, bool transparent)
        {
            Bitmap controlMarker;
            switch (country)
            {
                case MapInfo.CountryID.GreatBritain:
                    if (transparent)
                        controlMarker = EEGraphics.TransparentBritishControlMarker;
                    else
                        controlMarker = EEGraphics.BritishControlMarker;
                    break;
                case MapInfo.CountryID.USA:
                    if (transparent)
                        controlMarker = EEGraphics.TransparentUSControlMarker;
                    else
                        controlMarker = EEGraphics.USControlMarker;
                    break;
                case MapInfo.CountryID.Germany:
                    if (transparent)
                        controlMarker = EEGraphics.TransparentGermanControlMarker;
                    else
                        controlMarker = EEGraphics.GermanControlMarker;
                    break;
                case MapInfo.CountryID.USSR:
                    if (transparent)
                        controlMarker = EEGraphics.TransparentSovietControlMarker;
                    else
                        controlMarker = EEGraphics.SovietControlMarker;
                    break;
                case MapInfo.CountryID.Italy:
                    if (transparent)
                        controlMarker = EEGraphics.TransparentItalyControlMarker;
                    else
                        controlMarker = EEGraphics.ItalyControlMarker;
                    break;
                case MapInfo.CountryID.France:
                    if (transparent)
                        controlMarker = EEGraphics.TransparentFrenchControlMarker;
                    else
                        controlMarker = EEGraphics.FrenchControlMarker;
                    break;
                // this should never happen
                default:
                    throw new Exception("Invalid control marker requested");
            }
             
            // adjust the point to draw at to be the upper left corner of the bitmap
            ptToDrawAt.X -= controlMarker.Width / 2;
            ptToDrawAt.Y -= controlMarker.Height / 2;

            // paint the bitmap
            g.DrawImage(controlMarker, ptToDrawAt);
        }

        /// <summary>
        /// Returns the key that when passed to the SpecialActionQueue.TreeViewImages returns the correct image
        /// </summary>
        /// <param name="country">The country whose key to return</param>
        /// <returns>The image key coorsponding to the passed in country</returns>
        public static string GetTreeViewImageListKeyForSpecialAction(MapInfo.CountryID country)
        {
            return Enum.GetName( country.GetType(), country ) + "SA";
        }

        /// <summary>
        /// Paints the special actions image for the given country on the given rectangle on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to draw on</param>
        /// <param name="country">The country of the special actions</param>
        /// <param name="recToDrawOn">The rectangle to draw on</param>
        public static void PaintSpecialActionsFace(Graphics g, MapInfo.CountryID country, Rectangle recToDrawOn)
        {
            Bitmap controlSA;
            switch (country)
            {
                case MapInfo.CountryID.GreatBritain:
                    controlSA = EEGraphics.BritishSAs;
                    break;
                case MapInfo.CountryID.USA:
                    controlSA = EEGraphics.USControlSAs;
                    break;
                case MapInfo.CountryID.Germany:
                    controlSA = EEGraphics.GermanControlSAs;
                    break;
                case MapInfo.CountryID.USSR:
                    controlSA = EEGraphics.SovietControlSAs;
                    break;
                case MapInfo.CountryID.Italy:
                    controlSA = EEGraphics.ItalyControlSAs;
                    break;
                case MapInfo.CountryID.France:
                    controlSA = EEGraphics.FrenchControlSAs;
                    break;
                default:
                    controlSA = EEGraphics.NeutralControlSAs;
                    break;
            }

            g.DrawImage(controlSA, recToDrawOn);
        }

        /// <summary>
        /// Paints the given Special Actions marker on the given graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint the marker on </param>
        /// <param name="country">The country whose special actions marker is being painted</param>
        /// <param name="ptToDrawAt">The point where the center of the special actions marker will be painted</param>
        /// <returns>Nothing is returned</returns>
        public static void PaintSpecialActions(Graphics g, MapInfo.CountryID country, Point ptToDrawAt)
        {
            Bitmap controlSA;
            switch (country)
            {
                case MapInfo.CountryID.GreatBritain:
                    controlSA = EEGraphics.BritishSAs;
                    break;
                case MapInfo.CountryID.USA:
                    controlSA = EEGraphics.USControlSAs;
                    break;
                case MapInfo.CountryID.Germany:
                    controlSA = EEGraphics.GermanControlSAs;
                    break;
                case MapInfo.CountryID.USSR:
                    controlSA = EEGraphics.SovietControlSAs;
                    break;
                case MapInfo.CountryID.Italy:
                    controlSA = EEGraphics.ItalyControlSAs;
                    break;
                case MapInfo.CountryID.France:
                    controlSA = EEGraphics.FrenchControlSAs;
                    break;
                default:
                    controlSA = EEGraphics.NeutralControlSAs;
                    break;
            }


            // adjust the point to draw at to be the upper left corner of the bitmap
            ptToDrawAt.X -= controlSA.Width / 2;
            ptToDrawAt.Y -= controlSA.Height / 2;

            // paint the bitmap
            g.DrawImage(controlSA, ptToDrawAt);
        }

        #region Code for Transparent Special Actions

        /// <summary>
        /// Paints the given Transparent Special Actions marker on the given graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint the marker on </param>
        /// <param name="country">The country whose transparent special actions marker is being painted</param>
        /// <param name="ptToDrawAt">The point where the center of the special actions marker will be painted</param>
        /// <returns>Nothing is returned</returns>
        public static void PaintTransparentSpecialActions(Graphics g, MapInfo.CountryID country, Point ptToDrawAt)
        {
            Bitmap controlSA;
            switch (country)
            {
                case MapInfo.CountryID.GreatBritain:
                    controlSA = EEGraphics.TransparentBritishSAs;
                    break;
                case MapInfo.CountryID.USA:
                    controlSA = EEGraphics.TransparentUSControlSAs;
                    break;
                case MapInfo.CountryID.Germany:
                    controlSA = EEGraphics.TransparentGermanControlSAs;
                    break;
                case MapInfo.CountryID.USSR:
                    controlSA = EEGraphics.TransparentSovietControlSAs;
                    break;
                case MapInfo.CountryID.Italy:
                    controlSA = EEGraphics.TransparentItalyControlSAs;
                    break;
                case MapInfo.CountryID.France:
                    controlSA = EEGraphics.TransparentFrenchControlSAs;
                    break;
                default:
                    controlSA = EEGraphics.TransparentNeutralControlSAs;
                    break;
            }


            // adjust the point to draw at to be the upper left corner of the bitmap
            ptToDrawAt.X -= controlSA.Width / 2;
            ptToDrawAt.Y -= controlSA.Height / 2;

            // paint the bitmap
            g.DrawImage(controlSA, ptToDrawAt);
        }

        /// <summary>
        /// Paints the given Mini Transparent Special Actions marker on the given graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint the marker on </param>
        /// <param name="country">The country whose mini transparent special actions marker is being painted</param>
        /// <param name="ptToDrawAt">The point where the center of the special actions marker will be painted</param>
        /// <returns>Nothing is returned</returns>
        public static void PaintMiniTransparentSpecialActions(Graphics g, MapInfo.CountryID country, Point ptToDrawAt)
        {
            Bitmap controlSA;
            switch (country)
            {
                case MapInfo.CountryID.GreatBritain:
                    controlSA = EEGraphics.MiniTransparentBritishSAs;
                    break;
                case MapInfo.CountryID.USA:
                    controlSA = EEGraphics.MiniTransparentUSControlSAs;
                    break;
                case MapInfo.CountryID.Germany:
                    controlSA = EEGraphics.MiniTransparentGermanControlSAs ;
                    break;
                case MapInfo.CountryID.USSR:
                    controlSA = EEGraphics.MiniTransparentSovietControlSAs;
                    break;
                case MapInfo.CountryID.Italy:
                    controlSA = EEGraphics.MiniTransparentItalyControlSAs;
                    break;
                case MapInfo.CountryID.France:
                    controlSA = EEGraphics.MiniTransparentFrenchControlSAs;
                    break;
                default:
                    controlSA = EEGraphics.MiniTransparentNeutralControlSAs;
                    break;
            }


            // adjust the point to draw at to be the upper left corner of the bitmap
            ptToDrawAt.X -= controlSA.Width / 2;
            ptToDrawAt.Y -= controlSA.Height / 2;

            // paint the bitmap
            g.DrawImage(controlSA, ptToDrawAt);
        }
        #endregion

        /// <summary>
        /// Paints weather marker based on the given weather passed in on the passed in graphics surface at the given point
        /// </summary>
        /// <param name="g">The graphics surface/surface to paint on</param>
        /// <param name="weather">The weather of the weather token to paint</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <returns>Returns nothing</returns>
        public static void PaintWeatherMarker(Graphics g,  GameState.Weather weather, Point ptToDrawAt)
        {
            Bitmap weatherMarker;
            switch ( weather )
            {
                case GameState.Weather.Clear:
                    weatherMarker = EEGraphics.ClearWeatherMarker;
                    break;
                case GameState.Weather.LightMud:
                    weatherMarker = EEGraphics.LtMudWeatherMarker;
                    break;
                case GameState.Weather.Mud:
                    weatherMarker = EEGraphics.MudWeatherMarker;
                    break;
                case GameState.Weather.Snow:
                    weatherMarker = EEGraphics.SnowWeatherMarker;
                    break;
                default:
                    return;
            }

            // adjust the point to draw at to be the upper left corner of the bitmap
            ptToDrawAt.X -= weatherMarker.Width  / 2;
            ptToDrawAt.Y -= weatherMarker.Height / 2;

            // paint the bitmap
            g.DrawImage(weatherMarker, ptToDrawAt);
        }

        /// <summary>
        /// This function returns the special debugging image of the western allied fighter point totals that is to be displayed on the tree view
        /// when bAddDetails is set to true.
        /// </summary>
        /// <returns>An image representing the western allied fighter points</returns>
        public static Bitmap GetWesternAlliedFighterImage()
        {
            return EEGraphics.WesternAlliedFighterPoints;
        }

        /// <summary>
        /// This function returns the special debugging image of the western allied bomber point totals that is to be displayed on the tree view
        /// when bAddDetails is set to true.
        /// </summary>
        /// <returns>An image representing the western allied bomber points</returns>
        public static Bitmap GetWesternAlliedBomberImage()
        {
            return EEGraphics.WesternAlliedBomberPoints;
        }

        /// <summary>
        /// This function returns the special debugging image of the western allied flak point totals that is to be displayed on the tree view
        /// when bAddDetails is set to true.
        /// </summary>
        /// <returns>An image representing the western allied flak points</returns>
        public static Bitmap GetWesternAlliedFlakImage()
        {
            return EEGraphics.BritishFlakPoints;
        }

        /// <summary>
        /// This function returns the special debugging image of the german fighter point totals that is to be displayed on the tree view
        /// when bAddDetails is set to true.
        /// </summary>
        /// <returns>An image representing the german fighter points</returns>
        public static Bitmap GetGermanFighterImage()
        {
            return EEGraphics.GermanFighterPoints;
        }

        /// <summary>
        /// This function returns the special debugging image of the german bomber point totals that is to be displayed on the tree view
        /// when bAddDetails is set to true.
        /// </summary>
        /// <returns>An image representing the german bomber points</returns>
        public static Bitmap GetGermanBomberImage()
        {
            return EEGraphics.GermanBomberPoints;
        }

        /// <summary>
        /// This function returns the special debugging image of the german flak point totals that is to be displayed on the tree view
        /// when bAddDetails is set to true.
        /// </summary>
        /// <returns>An image representing the german flak points</returns>
        public static Bitmap GetGermanFlakImage()
        {
            return EEGraphics.GermanFlakPoints;
        }
       
        /// <summary>
        /// Returns the image for the weather associated with the game date passed in
        /// </summary>
        /// <param name="weatherType">The type of weather to return an image for</param>
        /// <returns>
        /// An image representing the passed in weather type
        /// If the weather type is invalid, then null is returned
        /// </returns>
        public static Bitmap GetTurnWeatherImage(MapInfo.gameDateWeatherType weatherType)
        {
            Bitmap retVal = null;
            switch(weatherType)
            {

                case MapInfo.gameDateWeatherType.clearWeatherAll:
                    retVal = EEGraphics.ClearAllWeather;
                    break;
                case MapInfo.gameDateWeatherType.clearWestSouthLtMudEast:
                    retVal = EEGraphics.ClearWestSouthLtMudEastWeather;
                    break;
                case MapInfo.gameDateWeatherType.snowEastWestLtMudSouth:
                    retVal = EEGraphics.SnowEastWestLtMudSouthWeather;
                    break;
                case MapInfo.gameDateWeatherType.variableWeather:
                    retVal = EEGraphics.VariableWeather;
                    break;
                default:
                    break;
            }
            return retVal;       
        }

        /// <summary>
        /// This function paints a field fortification on the given rectangle on the passed in grahpics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="recToDrawOn">The rectangle to paint on</param>
        public static void PaintFieldFortification(Graphics g, Rectangle recToDrawOn)
        {
            g.DrawImage(EEGraphics.fieldFortification, recToDrawOn);
        }
        
        /// <summary>
        /// This function paints a field fortification at the given point on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintFieldFortification(Graphics g, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.fieldFortification.Width / 2;
            newPoint.Y -= EEGraphics.fieldFortification.Height / 2;

            g.DrawImage(EEGraphics.fieldFortification, newPoint);
        }

        /// <summary>
        /// This function paints a heavy field fortification at the given point on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintHeavyFieldFortification(Graphics g, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.heavyFieldFortification.Width / 2;
            newPoint.Y -= EEGraphics.heavyFieldFortification.Height / 2;

            g.DrawImage(EEGraphics.heavyFieldFortification, newPoint);
        }

        public static void PaintHeavyFieldFortification(Graphics g, Rectangle recToDrawOn)
        {
            g.DrawImage(EEGraphics.heavyFieldFortification, recToDrawOn);
        }

        /// <summary>
        /// This function paints a minor axis step marker at the given point on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintAxisMinorStepMarker(Graphics g, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.fieldFortification.Width / 2;
            newPoint.Y -= EEGraphics.fieldFortification.Height / 2;

            g.DrawImage(EEGraphics.axisMinorStep, newPoint);
        }

        /// <summary>
        /// This function paints an axis beachhead at the given point on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintAxisBeachHead(Graphics g, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.axisBeachhead.Width / 2;
            newPoint.Y -= EEGraphics.axisBeachhead.Height / 2;

            g.DrawImage(EEGraphics.axisBeachhead, newPoint);
        }

        /// <summary>
        /// This function paints a soviet beachhead at the given point on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintSovietBeachHead(Graphics g, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.sovietBeachHead.Width / 2;
            newPoint.Y -= EEGraphics.sovietBeachHead.Height / 2;

            g.DrawImage(EEGraphics.sovietBeachHead, newPoint);
        }

        /// <summary>
        /// This function paints a western allies beachhead at the given point on the passed in graphics surface
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        public static void PaintWAlliesBeachHead(Graphics g, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.wAlliedBeachHead.Width / 2;
            newPoint.Y -= EEGraphics.wAlliedBeachHead.Height / 2;

            g.DrawImage(EEGraphics.wAlliedBeachHead, newPoint);
        }
        
        /// <summary>
        /// This function paints the hit or miss dice.
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <param name="dieNum">The number of the die to use</param>
        /// <param name="hit">Whether the image of the dice should be in a hit situation or not. true = red, false = white</param>
        public static void PaintHitDie(Graphics g , Point ptToDrawAt, int dieNum, bool hit)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X = newPoint.X - GetDieSize().Width / 2;
            newPoint.Y = newPoint.Y - GetDieSize().Height / 2;

            if (hit)
            {
                switch (dieNum)
                {
                    case 1:
                        g.DrawImage(EEGraphics.oneSidedDiceRed, newPoint);
                        break;
                    case 2:
                        g.DrawImage(EEGraphics.twoSidedDiceRed, newPoint);
                        break;
                    case 3:
                        g.DrawImage(EEGraphics.threeSidedDiceRed, newPoint);
                        break;
                    case 4:
                        g.DrawImage(EEGraphics.fourSidedDiceRed, newPoint);
                        break;
                    case 5:
                        g.DrawImage(EEGraphics.fiveSidedDiceRed, newPoint);
                        break;
                    case 6:
                        g.DrawImage(EEGraphics.sixSidedDiceRed, newPoint);
                        break;
                    default:
                        throw new InvalidOperationException("Invalid die number specified");
                }
            }
            else
            {
                switch (dieNum)
                {
                    case 1:
                        g.DrawImage(EEGraphics.oneSidedDiceWhite, newPoint);
                        break;
                    case 2:
                        g.DrawImage(EEGraphics.twoSidedDiceWhite, newPoint);
                        break;
                    case 3:
                        g.DrawImage(EEGraphics.threeSidedDiceWhite, newPoint);
                        break;
                    case 4:
                        g.DrawImage(EEGraphics.fourSidedDiceWhite, newPoint);
                        break;
                    case 5:
                        g.DrawImage(EEGraphics.fiveSidedDiceWhite, newPoint);
                        break;
                    case 6:
                        g.DrawImage(EEGraphics.sixSidedDiceWhite, newPoint);
                        break;
                    default:
                        throw new InvalidOperationException("Invalid die number specified");
                }
            }
        }

        /// <summary>
        /// This function paints a mini ground support unit for the given country on the passed in surface at the point passed in
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="country">The country of the GSU to paint</param>
        /// <param name="ptToDrawAt">The point to draw at</param>
        /// <exception cref="ArgumentException">Thrown when an invalid country is passed in</exception>
        public static void PaintMiniGSU(Graphics g, MapInfo.CountryID country, Point ptToDrawAt)
        {
            // adjust the point to draw at to be the upper left corner of the bitmap
            Point newPoint = ptToDrawAt;
            newPoint.X -= EEGraphics.BritishGSUMini.Width  / 2;
            newPoint.Y -= EEGraphics.BritishGSUMini.Height  / 2;
            switch (country)
            {
                case MapInfo.CountryID.GreatBritain:
                    g.DrawImage(EEGraphics.BritishGSUMini, newPoint);
                    break;
                case MapInfo.CountryID.France:
                    g.DrawImage(EEGraphics.FrenchGSUMini, newPoint);
                    break;
                case MapInfo.CountryID.Germany:
                    g.DrawImage(EEGraphics.GermanGSUMini, newPoint);
                    break;
                case MapInfo.CountryID.Italy:
                    g.DrawImage(EEGraphics.ItaGSUMini, newPoint);
                    break;
                case MapInfo.CountryID.USSR:
                    g.DrawImage(EEGraphics.SovietGSUMini, newPoint);
                    break;
                case MapInfo.CountryID.USA:
                    g.DrawImage(EEGraphics.USGSUMini, newPoint);
                    break;
                default:
                    throw new ArgumentException("Invalid Country For Mini GSU");
            }
        }
        
        /// <summary>
        /// This function returns an image list of the images of the passed in playing pieces
        /// </summary>
        /// <param name="listOfPlayingPieces">The list of playing pieces to create the image list from</param>
        /// <returns> An imagelist of the images of the passed in playing pieces</returns>
        public static ImageList GetPlayingPieceImageList(List<PlayingPiece> listOfPlayingPieces)
        {
            ImageList retVal = new ImageList();
            retVal.ImageSize = GetBlockSize();
            foreach (PlayingPiece pPiece in listOfPlayingPieces)
            {
                if (pPiece is Block)
                {
                    retVal.Images.Add(GetBlockImage((Block) pPiece));
                }
                else if (pPiece is GroundSupportUnit)
                {
                    retVal.Images.Add(GetGSUImage((GroundSupportUnit)pPiece, false));
                }
            }
            
            return retVal;
        }
        #endregion

        #region Code for drawing Arrows

        /// <summary>
        /// Draws an arrow on a given graphics surface given the start and end point
        /// </summary>
        /// <param name="g">The graphics surface to paint on</param>
        /// <param name="startPoint">The point the arrow starts at</param>
        /// <param name="endPoint">The point the arrow ends at </param>
        /// <param name="lineColor">The color of the arrow line</param>
        /// <param name="filled">Whether the arrow is filled or not</param>
        /// <param name="showLabel">Whether the end point should be displayed or not</param>
        public static void PaintArrow(Graphics g, PointF startPoint, PointF endPoint, Color lineColor, bool filled, bool showLabel)
        {
            try
            {
                g.DrawLine(new Pen(lineColor, 3), startPoint, endPoint);

                //arrow head
                SolidBrush shBrush = new SolidBrush(lineColor);
    
                // This is the direction of the shaft. A zero-length arrow gives Atan2(0,0) = 0.
                double theta = Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X); //angle

                //2D vectors decomposition
                double thetaca1 = Math.Sqrt(
                     (endPoint.X - startPoint.X) * (endPoint.X - startPoint.X) +
                     (endPoint.Y - startPoint.Y) * (endPoint.Y - startPoint.Y)) - 10;
	
                // The half-angle that gives a base 7 px either side of the shaft. For 90 it is
                // about 4.4 degrees. Shafts shorter than 10 px give a negative distance and the
                // head points backwards.
                double thetaca2 = Math.Atan2(7, thetaca1);

                // The two base corners sit at that distance from the start, turned either side of
                // the shaft. Together with endPoint they make the triangle.
                PointF PtFA = new PointF(Convert.ToSingle(startPoint.X + thetaca1 * Math.Cos(theta - thetaca2)),
                    Convert.ToSingle(startPoint.Y + thetaca1 * Math.Sin(theta - thetaca2)));

                PointF PtFB = new PointF(Convert.ToSingle(startPoint.X + thetaca1 * Math.Cos(theta + thetaca2)),
                    Convert.ToSingle(startPoint.Y + thetaca1 * Math.Sin(theta + thetaca2)));

                PointF[] points = { PtFA, endPoint, PtFB };

                if (filled)
                    g.FillPolygon(shBrush, points);
                else
                {
                    Pen p = new Pen(shBrush, 1);
                    g.DrawLines(p, points);
                }

                if (showLabel)
                {
                    // The label shows the end coordinates, set 20 px up and left of the tip.
                    g.DrawString("(" + endPoint.X + "," + endPoint.Y + ")",
                        new Font("Arial", 10), shBrush, 
                        new PointF(endPoint.X - 20, endPoint.Y - 20));
                }
            }
            catch (Exception)
            {
            }
        }
                
        #endregion

        #region Properties

        /// <summary>
        /// This function returns the size of the fleet point images
        /// </summary>
        /// <returns>The size of the fleet point images</returns>
        public static Size GetFleetSize()
        {
            // Each size getter reads one sample bitmap and assumes every image in its group
            // matches it.
            return EEGraphics.SovietFleetPoint.Size;
        }
        
        /// <summary>
        /// This function returns the size of a block image
        /// </summary>
        /// <returns>The size of a block image</returns>
        public static Size GetBlockSize()
        {
            return EEGraphics.French2StepArmor.Size;
        }
        
        /// <summary>
        /// This function returns the size of a block backing
        /// </summary>
        /// <returns>The size of a block backing</returns>
        public static Size GetBlockBackingSize()
        {
            return EEGraphics.FrenchBlockBacking.Size;
        }
        
        /// <summary>
        /// This function returns the size of the images for a GSU
        /// </summary>
        /// <returns>The size of the GSU images (use on treeviews and other places where need to know the size on a form</returns>
        public static Size GetGSUSize()
        {
            return  EEGraphics.FrenchGSUDogfight.Size;
        }

        /// <summary>
        /// This function returns the size of the images for a mini transparent special action
        /// </summary>
        /// <returns>The size of the mini transparent special action</returns>
        public static Size GetMiniTransparentSASize()
        {
            return EEGraphics.MiniTransparentFrenchControlSAs.Size;
        }
        
        /// <summary>
        /// This function returns the size of the images for the special actions
        /// </summary>
        /// <returns>The size of the special actions</returns>
        public static Size GetSASize()
        {
            return EEGraphics.FrenchControlSAs.Size;
        }
        
        /// <summary>
        /// This function returns the size of the images for the markers
        /// </summary>
        /// <returns>The size of the game markers</returns>
        public static Size GetMarkerSize()
        {
            return EEGraphics.FrenchFleetPoint.Size;
        }

        /// <summary>
        /// This function returns the size of the images for the dice
        /// </summary>
        /// <returns>The size of the images for the dice</returns>
        public static Size GetDieSize()
        {
            return EEGraphics.oneSidedDiceRed.Size;
        }
       
        #endregion

        #region Enums

        /// <summary>
        /// The possible types of info track markers
        /// </summary>
        public enum InfoTrackMarker
        {
            WAlliedBomberPoints,
            WAlliedFigtherPoints,
            BritishFlak,
            BritASW,
            GermanUBoats,
            GermanUBoats30,
            GermanBomber,
            GermanFighter,
            GermanFlak,
            GermanV1,
            GermanV2
        };

        #endregion
    }
}
