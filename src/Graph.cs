using System;
using System.Collections.Generic;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// A graph of nodes joined by edges that carry data of type E. An undirected graph stores each
    /// connection once, and either end of an edge may be the node it is reached from.
    /// </summary>
    class Graph<T, E> where T : IEquatable<T>
    {
        public delegate bool IsValidConnectionDelegate(Edge<T, E> edge, T from);
        public delegate bool IsValidConnectionAndPathDelegate(Edge<T, E> edge, T from, List<T> pathSoFar);
        public delegate bool IsEquivalentPathDelegate(List<T> completePath, List<T> partialPath);
        public delegate bool EndSearhDelegate(List<List<T>> paths);

        private bool directed;
        private bool allowParallelEdges;
        private List<T> nodes = new List<T>();
        private List<Edge<T, E>> edges = new List<Edge<T, E>>();

        /// <param name="directed">true if an edge may only be followed from its Start to its End</param>
        /// <param name="allowParallelEdges">true if two nodes may be joined by more than one edge</param>
        public Graph(bool directed, bool allowParallelEdges)
        {
            this.directed = directed;
            this.allowParallelEdges = allowParallelEdges;
        }

        public IEnumerable<Edge<T, E>> Edges
        {
            get { return edges; }
        }

        public void Add(T node)
        {
            if (!nodes.Contains(node))
                nodes.Add(node);
        }

        /// <summary>
        /// Joins two nodes already in the graph. Without parallel edges, a second connection
        /// between the same two nodes is not added.
        /// </summary>
        public void AddEdge(T start, T end, E data)
        {
            if (!nodes.Contains(start) || !nodes.Contains(end))
                throw new InvalidOperationException("Both ends of an edge must be added to the graph first");
            if (!allowParallelEdges && FindEdge(start, end))
                return;
            edges.Add(new Edge<T, E>(start, end, data));
        }

        private bool FindEdge(T start, T end)
        {
            foreach (Edge<T, E> edge in edges)
            {
                if (edge.Start.Equals(start) && edge.End.Equals(end))
                    return true;
                if (!directed && edge.Start.Equals(end) && edge.End.Equals(start))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Every edge that can be followed from the node.
        /// </summary>
        public IEnumerable<Edge<T, E>> GetEdgesFrom(T node)
        {
            foreach (Edge<T, E> edge in edges)
            {
                if (edge.Start.Equals(node) || (!directed && edge.End.Equals(node)))
                    yield return edge;
            }
        }

        /// <summary>
        /// The nodes that an edge of the node leads to.
        /// </summary>
        public IEnumerable<T> GetNodesTo(T node)
        {
            foreach (Edge<T, E> edge in GetEdgesFrom(node))
                yield return OtherEnd(edge, node);
        }

        private static T OtherEnd(Edge<T, E> edge, T from)
        {
            return edge.Start.Equals(from) ? edge.End : edge.Start;
        }

        /// <summary>
        /// Whether end can be reached from start by following only the edges that isValidConnection accepts.
        /// </summary>
        public bool PathExists(T start, T end, IsValidConnectionDelegate isValidConnection)
        {
            List<T> visited = new List<T>();
            Queue<T> toVisit = new Queue<T>();
            visited.Add(start);
            toVisit.Enqueue(start);
            while (toVisit.Count > 0)
            {
                T node = toVisit.Dequeue();
                if (node.Equals(end))
                    return true;
                foreach (Edge<T, E> edge in GetEdgesFrom(node))
                {
                    T next = OtherEnd(edge, node);
                    if (!visited.Contains(next) && isValidConnection(edge, node))
                    {
                        visited.Add(next);
                        toVisit.Enqueue(next);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Breadth-first search for the paths from start to end. A path is extended only along the
        /// edges that isValidConnection accepts for the path so far, and never back into a node it
        /// holds. A path that is equivalent to one already found to the same node is dropped.
        /// After each step the paths found to end are handed to endSearch, and the search stops
        /// when it says so. Returns null if no path is found.
        /// </summary>
        public List<List<T>> FindPath(T start, T end, IsValidConnectionAndPathDelegate isValidConnection, IsEquivalentPathDelegate isEquivalentPath, EndSearhDelegate endSearch)
        {
            List<List<T>> completePaths = new List<List<T>>();
            List<List<T>> pathsFound = new List<List<T>>();
            List<List<T>> frontier = new List<List<T>>();
            frontier.Add(new List<T> { start });
            pathsFound.Add(frontier[0]);

            while (frontier.Count > 0)
            {
                List<List<T>> nextFrontier = new List<List<T>>();
                foreach (List<T> path in frontier)
                {
                    T last = path[path.Count - 1];
                    foreach (Edge<T, E> edge in GetEdgesFrom(last))
                    {
                        T next = OtherEnd(edge, last);
                        if (path.Contains(next) || !isValidConnection(edge, last, path))
                            continue;
                        List<T> newPath = new List<T>(path);
                        newPath.Add(next);
                        if (IsEquivalentToPathFound(pathsFound, newPath, isEquivalentPath))
                            continue;
                        pathsFound.Add(newPath);
                        if (next.Equals(end))
                            completePaths.Add(newPath);
                        else
                            nextFrontier.Add(newPath);
                    }
                }
                if (completePaths.Count > 0 && endSearch(completePaths))
                    break;
                frontier = nextFrontier;
            }

            return completePaths.Count > 0 ? completePaths : null;
        }

        private static bool IsEquivalentToPathFound(List<List<T>> pathsFound, List<T> path, IsEquivalentPathDelegate isEquivalentPath)
        {
            foreach (List<T> pathFound in pathsFound)
            {
                if (pathFound[pathFound.Count - 1].Equals(path[path.Count - 1]) && isEquivalentPath(pathFound, path))
                    return true;
            }
            return false;
        }
    }
}
