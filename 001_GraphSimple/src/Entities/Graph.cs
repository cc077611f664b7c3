/*
 * Owns a directed graph with no self-loops and at most one edge between any pair of nodes,
 * creating every node and edge itself. Each element sits in two dictionaries keyed by ID. One is
 * typed as the internal GraphNode or GraphEdge for updates, and the other is exposed read-only as
 * Nodes or Edges. Public methods first check membership through ContainsElements and throw on
 * elements that are foreign or already removed.
 */
using Graph.Simple.Entities.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Graph.Simple.Entities
{
    public class Graph
    {
        Dictionary<int, GraphNode> _Nodes;
        Dictionary<int, Node>      __Nodes;
        Dictionary<int, GraphEdge> _Edges;
        Dictionary<int, Edge> __Edges;
        public IReadOnlyDictionary<int, Node> Nodes => __Nodes;
        public IReadOnlyDictionary<int, Edge> Edges => __Edges;
        int _MaxNodeID = -1;
        int _MaxEdgeID = -1;
        /// <summary>
        /// IDs start at 0 because the counters begin at -1 and are pre-incremented, and removed IDs
        /// are not reused until AllClear resets them.
        /// </summary>
        int GetNextNodeID => ++_MaxNodeID;
        int GetNextEdgeID => ++_MaxEdgeID;

        private void Init()
        {
            _Nodes = new Dictionary<int, GraphNode>();
            __Nodes = new Dictionary<int, Node>();
            _Edges = new Dictionary<int, GraphEdge>();
            __Edges = new Dictionary<int, Edge>();
        }

        public Graph()
        {
            Init();
        }
        
        /// <summary>
        /// An empty argument list gives true; any null, any element of another graph, or one
        /// removed from this one, gives false.
        /// </summary>
        public bool ContainsElements( params Entities.Base.BaseGraphUnit[] elements )
        {
            foreach ( var el in elements )
            {
                if ( el == null ) return false;
                if ( el.Graph != this ) return false;
                // Comparing the stored instance, not just the ID, rejects stale elements: after
                // AllClear a new node gets ID 0 again, but an old node 0 still fails here.
                if ( el.Type == Enums.ElementType.Node ? __Nodes.GetValueOrDefault( el.ID ) != el
                                                       : __Edges.GetValueOrDefault( el.ID ) != el ) return false;
            }
            return true;
        }

        public Node AddNode()
        {
            var node = new GraphNode( GetNextNodeID, this );
            _Nodes.Add( node.ID, node );
            __Nodes.Add( node.ID, node );
            return node;
        }

        public void RemoveNode( Node node, bool WithEdge=false )
        {
            if ( !ContainsElements( node ) ) throw new Exception(
                "_Graph.RemoveNode | _Graph not contains this node" );
            // The cast holds because nodes enter __Nodes only through AddNode, which creates
            // GraphNode.
            var n = (GraphNode)node;
            if (!(WithEdge || (n.Inputs.Count() == 0 && n.Outputs.Count() == 0))) throw new Exception(
                                                   "_Graph.RemoveNode | Node contact with edge(s), but WithEdge set false" );
            // Edges are taken one at a time from the front because RemoveEdge shrinks these same
            // lists, which a foreach could not survive.
            while ( n.Outputs.Count() != 0 )
                RemoveEdge( n.Outputs.First() );
            while ( n.Inputs.Count() != 0 )
                RemoveEdge( n.Inputs.First() );
            _Nodes.Remove( node.ID );
            __Nodes.Remove( node.ID );
        }

        public Edge AddEdge( Node node_start, Node node_end, float widht=1 )
        {
            if ( !ContainsElements( node_start, node_end ) ) throw new Exception(
                "_Graph.AddEdge | _Graph not contains node_start or/and node_end" );
            if ( node_start == node_end) throw new Exception(
                "_Graph.AddEdge | node_start == node_end and UseCicleEdge == false" );
            var start = (GraphNode)node_start; var end = (GraphNode)node_end;

            // Rejects an edge in either direction, so with 0->1 present, adding 1->0 throws as
            // well as adding 0->1 again.
            if ( start.Outputs.FirstOrDefault( e => e.End == node_end ) != null ||
                 start.Inputs.FirstOrDefault( e => e.Start == node_end ) != null )
                throw new Exception( "_Graph.AddEdge | Edge already exists (maybe bidir <->), if change remove and create" );

            GraphEdge edge = null;
            // The weight must be zero or more, and this check runs before GetNextEdgeID, so a
            // rejected call uses up no edge ID.
            if ( widht < 0 ) throw new Exception();
            edge = new GraphEdge( GetNextEdgeID, this, node_start, node_end ) {Weight = widht};
            
            start.Outputs.Add( edge );
            end.Inputs.Add( edge );
            _Edges.Add( edge.ID, edge );
            __Edges.Add( edge.ID, edge );
            return edge;
        }

        public void RemoveEdge( Edge edge)
        {
            // Detaches the edge from both endpoint lists, then drops it from both dictionaries,
            // leaving the nodes in place.
            if ( !ContainsElements( edge ) ) throw new Exception("");
            ((GraphNode)edge.Start).Outputs.Remove( edge );
            ((GraphNode)edge.End).Inputs.Remove(edge);
            _Edges.Remove( edge.ID );
            __Edges.Remove( edge.ID );
        }

        public Edge GetEdge( Node node1, Node node2 )
        {
            if ( !ContainsElements( node1, node2 ) ) throw new Exception( "Graph.GetEdge | graph not contains nodes" );
            // Direction matters: a linear scan finds only an edge from node1 to node2, returning
            // null if there is none.
            return Edges.Values.FirstOrDefault( e => e.Start.ID == node1.ID && e.End.ID == node2.ID );
        }


        #region Utils

        /// <summary>
        /// Empties both dictionary pairs and resets the counters, so numbering restarts at 0.
        /// </summary>
        public void AllClear()
        {
            _Edges.Clear();
            __Edges.Clear();
            _MaxEdgeID = -1;
            _Nodes.Clear();
            __Nodes.Clear();
            _MaxNodeID = -1;
        }
        #endregion
    }
}
