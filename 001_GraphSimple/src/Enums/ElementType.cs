/*
 * Tells ContainsElements whether a unit is looked up among nodes or edges.
 */
namespace Graph.Simple.Enums
{
    public enum ElementType
    {
        Node,
        Edge
    }
}
