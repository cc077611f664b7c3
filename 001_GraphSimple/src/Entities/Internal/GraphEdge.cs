/*
 * Concrete edge type that Graph creates and stores, adding a text form such as "GraphEdge 3 0 ->
 * 1".
 */
using Graph.Simple.Enums;

namespace Graph.Simple.Entities.Internal
{
    internal class GraphEdge : Entities.Edge 
    {
        public GraphEdge( int ID, Graph graph, Node Start, Node End) : base( ID, graph, Start, End )
        {
        }

        public override string ToString()
        {
            return $"GraphEdge {ID} {Start.ID} -> {End.ID}";
        }
    }
}
