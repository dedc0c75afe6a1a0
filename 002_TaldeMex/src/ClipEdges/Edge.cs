/*
 * A data-only node for one polygon edge. It holds three IntPoint positions (Bot, Curr, Top) and a
 * Delta, plus winding counters, an output index and several Next/Prev reference pairs, so one edge
 * can sit in several separate linked lists at once.
 */
using System.Runtime.CompilerServices;
using PolyTreeCache;
using PolyTree;
using SyvoMex;

namespace ClipEdges {
    internal class Edge {
        internal SyvoMex.IntPoint Bot;
        internal SyvoMex.IntPoint Curr;
        internal SyvoMex.IntPoint Top;
        internal SyvoMex.IntPoint Delta;
        internal double Dx;
        internal SyvoMex.PolyType PolyKind;
        internal ClipperCore.EdgeSide Side;
        internal int WindDelta;
        internal int WindCount;
        internal int WindCountTwo;
        internal int OutIndex;
        internal Edge Next;
        internal Edge Prev;
        internal Edge NextInLml;
        internal Edge NextInAel;//next edge in AET
        internal Edge PrevInAel;
        internal Edge NextInSel;//next edge in SEL
        internal Edge PrevInSel;
    }
}
