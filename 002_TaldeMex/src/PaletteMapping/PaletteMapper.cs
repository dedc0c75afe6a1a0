/*
 * Maps each input color to a palette color near it in RGB space, using a tree that groups palette
 * entries by the leading bits of their channels. MapColors builds a new ColorIndex from the
 * palette on every call. It then asks the index for each color's palette index and copies that
 * palette color into a result array of the same length. ColorIndex inserts every palette index
 * into a root ColorTreeNode, and each level of the tree splits on one bit of R, G and B, so a node
 * has up to eight children. Search follows the input color's own bit path and compares squared
 * distances only where that path is absent.
 */
using System;
using System.Drawing;

namespace PaletteMapping
{
    class PaletteMapper
    {
        public class ColorIndex
        {
            private ColorTreeNode root;

            public ColorIndex(Color[] palette)
            {
                root = new ColorTreeNode(0, palette);
                for (int i = 0; i < palette.Length; i++)
                {
                    root.Insert(i);
                }
            }

            public int FindNearest(Color color)
            {
                int distance;
                return root.Search(color, out distance);
            }

            private class ColorTreeNode
            {
                private int level;
                private Color[] palette;
                private ColorTreeNode[] children;
                private int paletteIndex;
                /// <summary>
                /// squareTable holds (x - y) squared for every pair of channel values from 0 to
                /// 255, so Search adds three lookups instead of multiplying; alpha is never
                /// compared.
                /// </summary>
                private static int[,] squareTable;
                private static int[] bitMasks;

                static ColorTreeNode()
                {
                    squareTable = new int[256, 256];
                    bitMasks = new int[]{ 128, 64, 32, 16, 8, 4, 2, 1 };
                    for (int x = 0; x < 256; x++)
                    {
                        for (int y = 0; y < 256; y++)
                        {
                            squareTable[x, y] = (x - y) * (x - y);
                        }
                    }
                }

                public ColorTreeNode(int level, Color[] palette)
                {
                    children = new ColorTreeNode[8];
                    paletteIndex = -1;
                    this.level = level;
                    this.palette = palette;
                }

                /// <summary>
                /// Descends through levels 0 to 6, creating missing children on the way, and stores
                /// the index in the level 7 node. Palette colors that agree in the top seven bits
                /// of each channel therefore share one leaf, and the index inserted last is kept.
                /// </summary>
                public void Insert(int index)
                {
                    if (level == 7)
                    {
                        paletteIndex = index;
                        return;
                    }
                    int child = GetChildIndex(palette[index], level);
                    if (children[child] == null)
                    {
                        children[child] = new ColorTreeNode(level + 1, palette);
                    }
                    children[child].Insert(index);
                }

                public int Search(Color color, out int distance)
                {
                    int result = -1;
                    if (level == 7)
                    {
                        result = paletteIndex;
                        distance = squareTable[color.R, palette[result].R] + squareTable[color.G, palette[result].G] + squareTable[color.B, palette[result].B];
                    }
                    else
                    {
                        int child = GetChildIndex(color, level);
                        // When the color's own branch is missing, every existing child subtree is
                        // searched and the lowest distance wins, with ties going to the lowest
                        // child slot. With an empty palette no child exists, so -1 is returned and
                        // MapColors then uses it as a palette index.
                        if (children[child] == null)
                        {
                            int bestDistance = Int32.MaxValue;
                            int bestIndex = -1;
                            foreach (ColorTreeNode node in children)
                            {
                                if (node != null)
                                {
                                    int nodeDistance;
                                    int nodeIndex = node.Search(color, out nodeDistance);
                                    if (nodeDistance < bestDistance)
                                    {
                                        bestDistance = nodeDistance;
                                        bestIndex = nodeIndex;
                                    }
                                }
                            }
                            result = bestIndex;
                            distance = bestDistance;
                        }
                        else
                        {
                            result = children[child].Search(color, out distance);
                        }
                    }
                    return result;
                }

                private int GetChildIndex(Color color, int level)
                {
                    int shift = 7 - level;
                    // Packs this level's bit of R, G and B into bits 0, 1 and 2 of the child slot;
                    // at level 0 (mask 128, shift 7), R=200, G=100, B=130 give 1 | 0 | 4 = 5.
                    return ((color.R & bitMasks[level]) >> shift) | (((color.G & bitMasks[level]) << 1) >> shift) | (((color.B & bitMasks[level]) << 2) >> shift);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Color[] MapColors(Color[] palette, Color[] colors)
        {
            Color[] result = new Color[colors.Length];
            PaletteMapper.ColorIndex index = new PaletteMapper.ColorIndex(palette);
            for (int i = 0; i < colors.Length; i++)
            {
                int nearest = index.FindNearest(colors[i]);
                result[i] = palette[nearest];
            }
            return result;
        }
    }
}
