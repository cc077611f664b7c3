/*
 * Concrete node type that Graph creates. Its new Inputs and Outputs hide the read-only base lists
 * and expose the same mutable lists for Graph to update.
 */
using System.Collections.Generic;
using Graph.Simple.Enums;

namespace Graph.Simple.Entities.Internal
{
    internal class GraphNode : Node
    {
        public new List<Edge> Inputs { get=>_Inputs; set=>_Inputs = value; }
        public new List<Edge> Outputs { get => _Outputs; set => _Outputs = value; }
        public GraphNode( int ID, Graph graph ) : base( ID, graph) {}

        public override string ToString()
        {
            return "GraphNode " + ID.ToString();
        }

    }
}
