/*
 * A directed connection from Start to End whose endpoints are fixed at construction, while Weight
 * may be changed afterwards.
 */
using Graph.Simple.Entities.Base;
using Graph.Simple.Enums;

namespace Graph.Simple.Entities
{
    public class Edge : BaseGraphUnit
    {
        public Node Start { get; private set; }
        public Node End { get; private set; }
        public float Weight { get; set; }
        public Edge(int ID, Graph graph, Node start, Node end ) : base(ElementType.Edge, graph, ID)
        {
            Start = start; End = end;
        }
    }
}
