using System;
using System.Collections.Generic;

namespace Quantization
{
	/// <summary>
	/// Reduces a set of ARGB pixels to at most a given number of colours by k-means clustering in
	/// RGB space. Alpha is ignored.
	/// </summary>
	internal class ColorQuantizer
	{
		/// <summary>
		/// One cluster's average colour. A cluster left without pixels has -1 in every channel.
		/// </summary>
		public class PaletteEntry
		{
			public int R;

			public int G;

			public int B;

			/// <summary>
			/// How many pixels the cluster holds.
			/// </summary>
			public int Count;
		}

		private const int MaxPasses = 20;

		private readonly int[] pixels;

		private readonly int clusterCount;

		public ColorQuantizer(int[] argbPixels, int maxColors)
		{
			this.pixels = argbPixels ?? new int[0];
			this.clusterCount = Math.Max(1, maxColors);
		}

		/// <summary>
		/// The clusters' average colours, the cluster with the most pixels first. No pixels give an
		/// empty array. Fewer distinct colours than asked for give one cluster per colour.
		/// </summary>
		public PaletteEntry[] clusterAverage()
		{
			if (this.pixels.Length == 0)
			{
				return new PaletteEntry[0];
			}
			// Distinct colours, ordered by brightness, seed the centres evenly across that order,
			// so the same pixels always give the same palette.
			List<int> distinct = new List<int>(new HashSet<int>(Array.ConvertAll(this.pixels, p => p & 0xFFFFFF)));
			distinct.Sort((a, b) => Brightness(a).CompareTo(Brightness(b)));
			int k = Math.Min(this.clusterCount, distinct.Count);
			double[,] centres = new double[k, 3];
			for (int i = 0; i < k; i++)
			{
				int seed = distinct[(int)((long)i * (distinct.Count - 1) / Math.Max(1, k - 1))];
				centres[i, 0] = (seed >> 16) & 0xFF;
				centres[i, 1] = (seed >> 8) & 0xFF;
				centres[i, 2] = seed & 0xFF;
			}
			int[] assignment = new int[this.pixels.Length];
			long[,] sums = new long[k, 3];
			int[] counts = new int[k];
			for (int pass = 0; pass < MaxPasses; pass++)
			{
				bool changed = pass == 0;
				Array.Clear(sums, 0, sums.Length);
				Array.Clear(counts, 0, counts.Length);
				for (int p = 0; p < this.pixels.Length; p++)
				{
					int r = (this.pixels[p] >> 16) & 0xFF;
					int g = (this.pixels[p] >> 8) & 0xFF;
					int b = this.pixels[p] & 0xFF;
					int best = 0;
					double bestDistance = double.MaxValue;
					for (int c = 0; c < k; c++)
					{
						double dr = r - centres[c, 0];
						double dg = g - centres[c, 1];
						double db = b - centres[c, 2];
						double distance = dr * dr + dg * dg + db * db;
						if (distance < bestDistance)
						{
							bestDistance = distance;
							best = c;
						}
					}
					if (assignment[p] != best)
					{
						assignment[p] = best;
						changed = true;
					}
					sums[best, 0] += r;
					sums[best, 1] += g;
					sums[best, 2] += b;
					counts[best]++;
				}
				for (int c = 0; c < k; c++)
				{
					if (counts[c] > 0)
					{
						centres[c, 0] = (double)sums[c, 0] / counts[c];
						centres[c, 1] = (double)sums[c, 1] / counts[c];
						centres[c, 2] = (double)sums[c, 2] / counts[c];
					}
				}
				if (!changed)
				{
					break;
				}
			}
			List<PaletteEntry> palette = new List<PaletteEntry>();
			for (int c = 0; c < k; c++)
			{
				PaletteEntry entry = new PaletteEntry();
				entry.Count = counts[c];
				if (counts[c] > 0)
				{
					entry.R = (int)Math.Round(centres[c, 0]);
					entry.G = (int)Math.Round(centres[c, 1]);
					entry.B = (int)Math.Round(centres[c, 2]);
				}
				else
				{
					entry.R = -1;
					entry.G = -1;
					entry.B = -1;
				}
				palette.Add(entry);
			}
			palette.Sort((a, b) => b.Count.CompareTo(a.Count));
			return palette.ToArray();
		}

		private static int Brightness(int rgb)
		{
			return ((rgb >> 16) & 0xFF) * 299 + ((rgb >> 8) & 0xFF) * 587 + (rgb & 0xFF) * 114;
		}
	}
}
