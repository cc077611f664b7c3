/*
 * Exercises the graph model: IDs issued from 0 in creation order, and each edge recorded both in
 * the graph's dictionary and in its endpoints' Outputs and Inputs. The tests also cover the inputs
 * AddEdge refuses, directional lookup, removal with and without dropping edges, and clearing.
 */
using System;
using Xunit;

namespace Graph.Tests
{
    public class GraphTests
    {
        [Fact]
        public void BuildsNodesAndEdges()
        {
            var graph = new Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode(); var c = graph.AddNode();
            var edge = graph.AddEdge(a, c);

            Assert.Equal(new[] { 0, 1, 2 }, new[] { a.ID, b.ID, c.ID });
            // AddEdge without a weight gives weight 1.
            Assert.Equal(1, edge.Weight);
            Assert.Same(edge, graph.Edges[edge.ID]);
            Assert.Same(edge, Assert.Single(a.Outputs));
            Assert.Same(edge, Assert.Single(c.Inputs));
            Assert.Empty(a.Inputs);
            Assert.Equal("GraphNode 1", b.ToString());
            // An edge's ToString gives the edge ID first, then the start and end node IDs.
            Assert.Equal("GraphEdge 0 0 -> 2", edge.ToString());
        }

        [Fact]
        public void AddEdgeRefusesForeignNodesLoopsDuplicatesAndNegativeWeight()
        {
            var graph = new Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode();
            var foreign = new Simple.Entities.Graph().AddNode();
            graph.AddEdge(a, b, 0);

            // Assert.Throws checks the exact type, so each refusal must throw plain Exception.
            // Once a->b exists, both a->b and b->a are refused, while the weight of 0 was
            // accepted.
            Assert.Throws<Exception>(() => graph.AddEdge(a, foreign));
            Assert.Throws<Exception>(() => graph.AddEdge(null, a));
            Assert.Throws<Exception>(() => graph.AddEdge(a, a));
            Assert.Throws<Exception>(() => graph.AddEdge(a, b));
            Assert.Throws<Exception>(() => graph.AddEdge(b, a));
            // graph.AddNode() runs before AddEdge throws, so the graph gains a node. The single
            // remaining edge shows that no failed call added an edge.
            Assert.Throws<Exception>(() => graph.AddEdge(b, graph.AddNode(), -1));
            Assert.Single(graph.Edges);
        }

        [Fact]
        public void LooksUpElements()
        {
            var graph = new Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode();
            var edge = graph.AddEdge(a, b, 2);

            Assert.Equal(new[] { a, b }, graph.Nodes.Values);
            Assert.Same(edge, graph.GetEdge(a, b));
            Assert.True(graph.ContainsElements(a, edge));
            // With no arguments ContainsElements returns true; a null or foreign element makes it
            // false.
            Assert.True(graph.ContainsElements());
            Assert.False(graph.ContainsElements(a, null));
            Assert.False(graph.ContainsElements(new Simple.Entities.Graph().AddNode()));
        }

        [Fact]
        public void GetEdgeFollowsDirectionAndRefusesForeignNodes()
        {
            var graph = new Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode(); var c = graph.AddNode();
            graph.AddEdge(a, b);

            // Lookup is directional: the edge a->b is not found when asking from b to a.
            Assert.Null(graph.GetEdge(b, a));
            Assert.Null(graph.GetEdge(a, c));
            Assert.Throws<Exception>(() => graph.GetEdge(a, new Simple.Entities.Graph().AddNode()));
        }

        [Fact]
        public void RemovesEdgesAndNodesWithoutReusingIDs()
        {
            var graph = new Simple.Entities.Graph();
            var a = graph.AddNode(); var b = graph.AddNode(); var c = graph.AddNode();
            var ab = graph.AddEdge(a, b); graph.AddEdge(c, a);

            graph.RemoveEdge(ab);
            Assert.Empty(a.Outputs);
            Assert.Empty(b.Inputs);
            graph.RemoveNode(b);
            // a still has the edge c->a, so removal without true throws. With true that edge goes
            // too, which empties c.Outputs.
            Assert.Throws<Exception>(() => graph.RemoveNode(a));
            graph.RemoveNode(a, true);

            Assert.Equal(new[] { c }, graph.Nodes.Values);
            Assert.Empty(graph.Edges);
            Assert.Empty(c.Outputs);
            // IDs are not reused: nodes 0 to 2 and edges 0 and 1 were already issued, so the next
            // node is 3 and the next edge is 2.
            Assert.Equal(3, graph.AddNode().ID);
            Assert.Equal(2, graph.AddEdge(c, graph.Nodes[3]).ID);
        }

        [Fact]
        public void AllClearEmptiesAndRestartsIDs()
        {
            var graph = new Simple.Entities.Graph();
            graph.AddEdge(graph.AddNode(), graph.AddNode());

            graph.AllClear();

            Assert.Empty(graph.Nodes);
            Assert.Empty(graph.Edges);
            var a = graph.AddNode();
            // AllClear restarts both node and edge IDs at 0.
            Assert.Equal(0, a.ID);
            Assert.Equal(0, graph.AddEdge(a, graph.AddNode()).ID);
        }
    }
}
