using System.Drawing;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// A sea region as it is shown. Seas hold no blocks, so only the points at which each navy's
    /// fleet points are drawn are kept; a navy that never sails a sea has (0,0) there.
    /// </summary>
    class UISeaRegion : UIRegion
    {
        private Point germanfleetDrawPoint;
        private Point britishfleetDrawPoint;
        private Point frenchfleetDrawPoint;
        private Point italianfleetDrawPoint;
        private Point sovietfleetDrawPoint;

        /// <summary>
        /// The fleet points come in the order of the region table: German, British, French,
        /// Italian, Soviet. The block and marker points of the base region are all (0,0).
        /// </summary>
        public UISeaRegion(uint regionID, Color mappedUIColor, Point germanfleetDrawPoint, Point britishfleetDrawPoint,
            Point frenchfleetDrawPoint, Point italianfleetDrawPoint, Point sovietfleetDrawPoint)
            : base(regionID, mappedUIColor, Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty,
                Point.Empty, Point.Empty, Point.Empty)
        {
            this.germanfleetDrawPoint = germanfleetDrawPoint;
            this.britishfleetDrawPoint = britishfleetDrawPoint;
            this.frenchfleetDrawPoint = frenchfleetDrawPoint;
            this.italianfleetDrawPoint = italianfleetDrawPoint;
            this.sovietfleetDrawPoint = sovietfleetDrawPoint;
        }

        public Point GermanfleetDrawPoint
        {
            get { return germanfleetDrawPoint; }
        }

        public Point SovietfleetDrawPoint
        {
            get { return sovietfleetDrawPoint; }
        }

        public Point BritishfleetDrawPoint
        {
            get { return britishfleetDrawPoint; }
        }

        public Point FrenchfleetDrawPoint
        {
            get { return frenchfleetDrawPoint; }
        }

        public Point ItalianfleetDrawPoint
        {
            get { return italianfleetDrawPoint; }
        }
    }
}
