using System;
using System.Drawing;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// One region of the map as it is shown: its key colour in the colour-mapped image, the map
    /// points at which its pieces and markers are drawn, and which piece of each stack is on top.
    /// A point of (0,0) marks a point the region does not have.
    /// </summary>
    class UIRegion
    {
        private uint regionID;
        private Color mappedUIColor;
        private Point pointForContestedBlocks1;
        private Point pointForContestedBlocks2;
        private Point pointForCentredGSU;
        private Point pointForContestedGSU1;
        private Point pointForContestedGSU2;
        private Point pointCentre;
        private Point pointForFieldFortification;
        private Point pointForBeachHead;
        private Point pointForCentredBlocks;

        // Which piece of each stack is drawn on top. MapControl wraps them back into range when
        // it paints.
        private int alliedBlockIndex;
        private int axisBlockIndex;
        private int alliedGSUIndex;
        private int axisGSUIndex;
        private int centredBlockIndex;

        /// <summary>
        /// The points come in the order of the region table. The centred-block point is the last,
        /// and the beach-head point, (0,0) for a region with no landing beach, is the one before it.
        /// </summary>
        public UIRegion(uint regionID, Color mappedUIColor, Point pointForContestedBlocks1, Point pointForContestedBlocks2,
            Point pointForCentredGSU, Point pointForContestedGSU1, Point pointForContestedGSU2, Point pointCentre,
            Point pointForFieldFortification, Point pointForBeachHead, Point pointForCentredBlocks)
        {
            this.regionID = regionID;
            this.mappedUIColor = mappedUIColor;
            this.pointForContestedBlocks1 = pointForContestedBlocks1;
            this.pointForContestedBlocks2 = pointForContestedBlocks2;
            this.pointForCentredGSU = pointForCentredGSU;
            this.pointForContestedGSU1 = pointForContestedGSU1;
            this.pointForContestedGSU2 = pointForContestedGSU2;
            this.pointCentre = pointCentre;
            this.pointForFieldFortification = pointForFieldFortification;
            this.pointForBeachHead = pointForBeachHead;
            this.pointForCentredBlocks = pointForCentredBlocks;
        }

        public uint RegionID
        {
            get { return regionID; }
        }

        /// <summary>
        /// The colour that paints this region in the colour-mapped image.
        /// </summary>
        public Color MappedUIColor
        {
            get { return mappedUIColor; }
        }

        /// <summary>
        /// Where the Allied stack is drawn when both sides are in the region, or the first of two
        /// blocks of one side.
        /// </summary>
        public Point PointForContestedBlocks1
        {
            get { return pointForContestedBlocks1; }
        }

        /// <summary>
        /// Where the Axis stack is drawn when both sides are in the region, or the second of two
        /// blocks of one side.
        /// </summary>
        public Point PointForContestedBlocks2
        {
            get { return pointForContestedBlocks2; }
        }

        /// <summary>
        /// Where the stack is drawn when only one side is in the region, and where control markers
        /// go.
        /// </summary>
        public Point PointForCentredBlocks
        {
            get { return pointForCentredBlocks; }
        }

        public Point PointForCentredGSU
        {
            get { return pointForCentredGSU; }
        }

        public Point PointForContestedGSU1
        {
            get { return pointForContestedGSU1; }
        }

        public Point PointForContestedGSU2
        {
            get { return pointForContestedGSU2; }
        }

        public Point PointForBeachHead
        {
            get { return pointForBeachHead; }
        }

        public Point PointForFieldFortification
        {
            get { return pointForFieldFortification; }
        }

        /// <summary>
        /// Where the battle icons and the Axis minor step marker are drawn.
        /// </summary>
        public Point PointCentre
        {
            get { return pointCentre; }
        }

        public int AlliedBlockIndex
        {
            get { return alliedBlockIndex; }
            set { alliedBlockIndex = value; }
        }

        public int AxisBlockIndex
        {
            get { return axisBlockIndex; }
            set { axisBlockIndex = value; }
        }

        public int AlliedGSUIndex
        {
            get { return alliedGSUIndex; }
            set { alliedGSUIndex = value; }
        }

        public int AxisGSUIndex
        {
            get { return axisGSUIndex; }
            set { axisGSUIndex = value; }
        }

        public int CentredBlockIndex
        {
            get { return centredBlockIndex; }
            set { centredBlockIndex = value; }
        }

        /// <summary>
        /// Gives the map point at which a nation's remaining special actions are shown. The markers
        /// sit in the empty south-east corner of the map, clear of every region: the Axis on the
        /// first row, the major Allies on the second and the minor nations on the third.
        /// </summary>
        public static Point GetUIPointForSpecialAction(MapInfo.CountryID country)
        {
            switch (country)
            {
                case MapInfo.CountryID.Germany:
                    return new Point(2750, 1875);
                case MapInfo.CountryID.Italy:
                    return new Point(2850, 1875);
                case MapInfo.CountryID.GreatBritain:
                    return new Point(2750, 2000);
                case MapInfo.CountryID.France:
                    return new Point(2850, 2000);
                case MapInfo.CountryID.USSR:
                    return new Point(2950, 2000);
                case MapInfo.CountryID.USA:
                    return new Point(3050, 2000);
                case MapInfo.CountryID.Poland:
                    return new Point(2750, 2125);
                case MapInfo.CountryID.Yugoslavia:
                    return new Point(2850, 2125);
                case MapInfo.CountryID.Spain:
                    return new Point(2950, 2125);
                case MapInfo.CountryID.Turkey:
                    return new Point(3050, 2125);
                default:
                    throw new Exception("Country has no special actions on the map");
            }
        }
    }
}
