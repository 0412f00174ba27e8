/*
 * Marks a sea-to-sea link, adding no state to Adjacency.
 */
namespace EuropeEngulfed.NET
{
    class SeaSeaAdjacency : Adjacency
    {
        public SeaSeaAdjacency()
            : base()
        {
        }
    }
}
