/*
 * Common base for nodes and edges, holding their kind, per-kind ID and owning Graph, all fixed
 * once constructed.
 */
using System;
using Graph.Simple.Enums;

namespace Graph.Simple.Entities.Base
{
    public abstract class BaseGraphUnit
    {
        public ElementType Type { get; private set; }
        public int ID { get; private set; }
        public Graph Graph { get; private set; }
        protected BaseGraphUnit( ElementType type, Graph graph, int ID)
        {
            Type = type;
            Graph = graph;
            this.ID = ID;
        }
    }
}
