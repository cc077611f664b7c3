/*
 * Checks the yEd conversion in both directions while the current culture uses a comma as decimal
 * separator, so weights must be written and read the same way under any culture. The first test
 * builds a document with a group node and edges that the graph rules reject, then checks which
 * nodes and edges survive and what weights they get. The second checks that a removed node leaves
 * a gap in the written IDs and that a weight is written as its label.
 */
using System;
using System.Globalization;
using System.Linq;
using yEd.XGML.DocumentEntities;
using yEd.XGML.DocumentEntities.EdgeEntitie;
using Xunit;
using YNode = yEd.XGML.DocumentEntities.NodeEntitie.Node;

namespace Graph.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void YedToGraphSkipsGroupsAndReadsLabelsAsWeights()
        {
            var document = new Document();
            foreach (var id in new[] { 10, 20, 30, 40, 50 })
                document.Elements.Add(id, new YNode { id = id, isGroup = id == 20 });
            document.Edges.Add(new Edge { source = 10, target = 30, label = "1.5" });
            document.Edges.Add(new Edge { source = 30, target = 40 });
            document.Edges.Add(new Edge { source = 40, target = 10, label = "heavy" });
            document.Edges.Add(new Edge { source = 10, target = 20, label = "5" });
            document.Edges.Add(new Edge { source = 10, target = 99, label = "5" });
            document.Edges.Add(new Edge { source = 30, target = 10, label = "2" });
            document.Edges.Add(new Edge { source = 10, target = 10 });
            document.Edges.Add(new Edge { source = 10, target = 30, label = "7" });
            document.Edges.Add(new Edge { source = 50, target = 30, label = "-2" });

            // Group node 20 is dropped, and the remaining ids 10, 30, 40 and 50 become nodes 0 to
            // 3 in that order.
            var graph = InCommaCulture(() => new Converter.Converter().YedToGraph(document));

            Assert.Equal(new[] { 0, 1, 2, 3 }, graph.Nodes.Keys);
            // Dropped edges: 10->20 (group target), 10->99 (no such element), 30->10 (reverse of
            // an existing edge), 10->10 (loop) and the second 10->30. A missing, non-numeric or
            // negative label gives weight 1, and "1.5" reads as 1.5 despite the comma culture.
            Assert.Equal(new[] { "0->1 1.5", "1->2 1", "2->0 1", "3->1 1" },
                graph.Edges.Values.Select(e => FormattableString.Invariant($"{e.Start.ID}->{e.End.ID} {e.Weight}")));
        }

        [Fact]
        public void GraphToYedWritesNodeIDsAndWeights()
        {
            var graph = new Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode(); var c = graph.AddNode();
            graph.AddEdge(a, b); graph.AddEdge(a, c, 4.5f);
            graph.RemoveNode(b, true);

            var document = InCommaCulture(() => new Converter.Converter().GraphToYed(graph));

            // Keys and ids are the original node IDs, so removed node 1 leaves a gap between 0 and
            // 2.
            Assert.Equal(new[] { "0 0 Node 0", "2 2 Node 2" },
                document.Elements.Select(p => $"{p.Key} {p.Value.id} {p.Value.label}"));
            var edge = Assert.Single(document.Edges);
            // The label is written with a dot even though the current culture uses a comma.
            Assert.Equal((0, 2, "4.5"), (edge.source, edge.target, edge.label));
        }

        static T InCommaCulture<T>(Func<T> convert)
        {
            var previous = CultureInfo.CurrentCulture;
            // A clone is needed because InvariantCulture is read-only. With a dot as group
            // separator, a culture-sensitive parse would read the dot in "1.5" as grouping.
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = culture;
            // The finally block restores the culture even when the conversion throws, so later
            // code on this thread is unaffected.
            try { return convert(); }
            finally { CultureInfo.CurrentCulture = previous; }
        }
    }
}
