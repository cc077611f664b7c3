// Stands in for the yEd XGML document library: the document model only, with the members that
// Graph.Converter sets and reads.
using System.Collections.Generic;

namespace yEd.XGML.DocumentEntities
{
    public class Document
    {
        public Dictionary<int, NodeEntitie.Node> Elements { get; } = new Dictionary<int, NodeEntitie.Node>();
        public List<EdgeEntitie.Edge> Edges { get; } = new List<EdgeEntitie.Edge>();
    }
}

namespace yEd.XGML.DocumentEntities.NodeEntitie
{
    public class Node
    {
        public int id;
        public string label;
        public bool isGroup;
    }
}

namespace yEd.XGML.DocumentEntities.EdgeEntitie
{
    public class Edge
    {
        public int source;
        public int target;
        public string label;
    }
}
