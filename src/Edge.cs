/*
 * Holds an ordered pair of endpoints of type T plus a settable payload of type E; identity comes
 * from the endpoints alone.
 */
using System;


namespace EuropeEngulfed.NET
{
    public struct Edge<T,E> where T : IEquatable<T>
    {
        private E data;
        private T start;
        private T end;

        public E Data { get { return data; } set { data = value; } }
        public T Start { get { return start; } }
        public T End { get {return end; } } 

        /// <summary>
        /// Data is ignored here, so two edges with the same start and end are equal whatever their
        /// payloads hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            Edge<T, E> e = (Edge<T, E>)obj;
            return (e.start.Equals(start) && e.end.Equals(end));

        }

        public override int GetHashCode()
        {
            // XOR gives (a,b) and (b,a) the same hash even though Equals tells them apart, since
            // it matches start with start and end with end.
            return start.GetHashCode() ^ end.GetHashCode();
        }

        internal Edge(T start, T end, E data)
        {
            this.start = start;
            this.end = end;
            this.data = data;
        }
    }
}
