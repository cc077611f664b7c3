using Graph.Simple.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using yEd.XGML.DocumentEntities;
using yEd.XGML.DocumentEntities.EdgeEntitie;
using yEd.XGML.DocumentEntities.NodeEntitie;

namespace Graph.Converter
{
    public class Converter
    {
        public Graph.Simple.Entities.Graph YedToGraph(Document document)
        {
            Graph.Simple.Entities.Graph graph = new Simple.Entities.Graph();

            // Maps document element ids to the ids the graph assigns. A duplicate element id makes
            // Add throw.
            Dictionary<int, int> nodeDico = new Dictionary<int, int>(document.Elements.Count());
            foreach (var pair in document.Elements.Values)
            {
                if(!pair.isGroup)
                {
                    Graph.Simple.Entities.Node n = graph.AddNode();
                    nodeDico.Add(pair.id, n.ID);
                }
            }
            foreach (var edge in document.Edges)
            {
                // Edges that touch a group or an unknown element have no mapped node and are
                // dropped.
                if(nodeDico.ContainsKey(edge.source) && nodeDico.ContainsKey(edge.target)
                    && graph.Nodes.ContainsKey(nodeDico[edge.source]) && graph.Nodes.ContainsKey(nodeDico[edge.target]))
                {
                    Graph.Simple.Entities.Node start = graph.Nodes[nodeDico[edge.source]];
                    Graph.Simple.Entities.Node end = graph.Nodes[nodeDico[edge.target]];
                    // The graph holds no self-loop and at most one edge between two nodes, so a
                    // self-loop and a later edge between the same pair, either way, are dropped.
                    if (start == end || start.Outputs.Any(e => e.End == end) || start.Inputs.Any(e => e.Start == end))
                        continue;
                    float w = 1;
                    // TryParse sets w to 0 on failure, so a missing, non-numeric or negative label
                    // falls back to weight 1. Parsing uses the invariant culture, as GraphToYed
                    // writes.
                    if (!float.TryParse(edge.label, NumberStyles.Float, CultureInfo.InvariantCulture, out w) || w < 0)
                        w = 1;
                    graph.AddEdge(start, end, w);
                }
            }
            return graph;
        }

        public Document GraphToYed(Graph.Simple.Entities.Graph graph)
        {
            Document document = new Document();
            foreach (var node in graph.Nodes.Values)
            {
                document.Elements.Add(node.ID, new yEd.XGML.DocumentEntities.NodeEntitie.Node() { id = (node.ID), label = "Node " + (node.ID) });
            }
            foreach (var edge in graph.Edges.Values)
            {
                // The weight is written with the invariant culture, the same culture YedToGraph
                // parses with.
                document.Edges.Add(new yEd.XGML.DocumentEntities.EdgeEntitie.Edge() { source = (edge.Start.ID), target = (edge.End.ID), label = edge.Weight.ToString(CultureInfo.InvariantCulture) });
            }

            return document;
        }
    }
}
