/*
 * Pairs a visible image with a colour-coded twin and hit-tests positions against it. GetUIRegion
 * reads the twin's pixel at a point and returns the first UIRegion whose mapped colour equals that
 * pixel. All three fields start null and are protected, so they must be filled in elsewhere before
 * any lookup can succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    class ColourMappedUIImage
    {
        protected Bitmap mainImage;
        protected Bitmap mappedUIImage;
        protected List<UIRegion> UIRegions;

        public ColourMappedUIImage()
        {
            mainImage = null;
            mappedUIImage = null;
            UIRegions = null;
        }

        public Image MainImage
        {
            get { return mainImage; }
        }

        public Image MappedMainImage
        {
            get { return mappedUIImage; }
        }

        public UIRegion GetUIRegion(int xPos, int yPos)
        {
            if (UIRegions != null)
            {
                if (mappedUIImage != null)
                {
                    try
                    {
                        // Points outside the bitmap make GetPixel throw
                        // ArgumentOutOfRangeException, which is caught below, so they give null
                        // just like an unmatched colour.
                        Color mappedColor = mappedUIImage.GetPixel(xPos, yPos);

                        foreach (UIRegion region in UIRegions)
                        {
                            if (region.MappedUIColor.Equals(mappedColor))
                                return region;
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
                else
                    Debug.Assert(false, "mapped UI Image not initialised");
            }
            return null;
        }
    }
}
