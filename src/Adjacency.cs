namespace EuropeEngulfed.NET
{
	/// <summary>
	/// Defines a class for adjacencies
	/// </summary>
	abstract class Adjacency
	{
		/// <summary>
		/// This is the constructor
		/// </summary>
		protected Adjacency()
		{
                }
	}
}
