/*
 * Builds a four-node cycle a->b->c->d->a, removes b together with its edges, and prints what is
 * left. It then converts the graph to a yEd document, prints its elements and edges, and prints
 * the graph read back from that document.
 */
using System;
using Graph.Converter;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var graph = new Graph.Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode(); var c = graph.AddNode(); var d = graph.AddNode();
            graph.AddEdge(a, b, 2);
            graph.AddEdge(b, c);
            graph.AddEdge(c, d, 5);
            graph.AddEdge(d, a, 0);
            // Passing true also removes the edges a->b and b->c; without it the call throws while
            // b still has edges. The remaining nodes keep IDs 0, 2 and 3, and only edges 2 (c->d)
            // and 3 (d->a) remain.
            graph.RemoveNode(b, true);
            Print("Graph after removing node 1:", graph);

            var converter = new Converter();
            var document = converter.GraphToYed(graph);
            Console.WriteLine("Document:");
            foreach (var element in document.Elements.Values)
                Console.WriteLine($"  element {element.id} \"{element.label}\"");
            foreach (var edge in document.Edges)
                Console.WriteLine($"  edge {edge.source} -> {edge.target} \"{edge.label}\"");

            // The read-back graph may number its nodes differently from the first listing: the
            // converter test expects nodes with ids 10 to 50 to come back as 0 to 3.
            Print("Graph read back from the document:", converter.YedToGraph(document));
        }

        static void Print(string title, Graph.Simple.Entities.Graph graph)
        {
            Console.WriteLine(title);
            foreach (var node in graph.Nodes.Values)
                Console.WriteLine($"  {node}");
            foreach (var edge in graph.Edges.Values)
                Console.WriteLine($"  {edge} weight {edge.Weight}");
        }
    }
}
