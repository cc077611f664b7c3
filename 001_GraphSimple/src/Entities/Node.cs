/*
 * A vertex holding the edges arriving at it (Inputs) and leaving it (Outputs). Callers see
 * read-only views, while only derived classes can construct nodes or replace the lists.
 */
using Graph.Simple.Entities.Base;
using Graph.Simple.Enums;
using System.Collections.Generic;

namespace Graph.Simple.Entities
{
    public class Node : BaseGraphUnit
    {
        protected List<Edge> _Inputs { get; set; }
        protected List<Edge> _Outputs { get; set; }
        public IReadOnlyList<Edge> Inputs => _Inputs;
        public IReadOnlyList<Edge> Outputs => _Outputs;

        protected Node( int ID,  Graph graph) : base( ElementType.Node, graph, ID )
        {
            _Inputs = new List<Edge>();
            _Outputs = new List<Edge>();
        }
    }
}
