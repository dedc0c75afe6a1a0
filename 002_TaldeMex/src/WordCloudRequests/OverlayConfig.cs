using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace WordCloudRequests
{
	/// <summary>
	/// Settings of a text word cloud: where the words come from, how they are weighted, drawn and
	/// coloured. They go to the layout service, into the cloud's shape tags (ToConfigString and
	/// SerializeWeights) and back (ParseConfigString and ParseWeights), and can be compared field by
	/// field.
	/// </summary>
	internal class OverlayConfig
	{
		/// <summary>
		/// True when the cloud is shaped by the picture file in Title; false when Subtitle names
		/// the word source.
		/// </summary>
		public bool Enabled;

		public string Title;

		public string Subtitle;

		/// <summary>
		/// Each word with its weight.
		/// </summary>
		public Dictionary<string, int> Weights;

		public int RepeatCount;

		public float Opacity;

		public int Spacing;

		public string FontName;

		/// <summary>
		/// The far-east font name.
		/// </summary>
		public string Tag;

		/// <summary>
		/// Font size in pixels.
		/// </summary>
		public int FontSize;

		public List<Color> Colors;

		/// <summary>
		/// Color.Empty means no border.
		/// </summary>
		public Color BorderColor;

		/// <summary>
		/// Outline the layout service fills; 0 is its default outline.
		/// </summary>
		public int ShapeType;

		/// <summary>
		/// Canvas size in pixels; 0 leaves the size to the layout service.
		/// </summary>
		public int Width;

		public int Height;

		public float Scale;

		private int bufferSize;

		public int BufferSize2()
		{
			return this.bufferSize;
		}

		public void BufferSize2(int a)
		{
			this.bufferSize = a;
		}

		/// <summary>
		/// The words with their weights as "word,weight;word,weight", in the order they were added.
		/// An empty or missing word list gives an empty string.
		/// </summary>
		public string SerializeWeights()
		{
			if (this.Weights == null || this.Weights.Count == 0)
			{
				return "";
			}
			return string.Join(";", (from pair in this.Weights
			select pair.Key + "," + pair.Value.ToString()).ToArray());
		}

		/// <summary>
		/// Replaces the word list from SerializeWeights text. Entries without a comma are skipped;
		/// a weight that does not parse counts as 1, and a repeated word adds up.
		/// </summary>
		public void ParseWeights(string a)
		{
			this.Weights = new Dictionary<string, int>();
			if (string.IsNullOrEmpty(a))
			{
				return;
			}
			foreach (string entry in a.Split(new char[] { ';' }))
			{
				int comma = entry.LastIndexOf(',');
				if (comma <= 0)
				{
					continue;
				}
				string word = entry.Substring(0, comma);
				int weight;
				if (!int.TryParse(entry.Substring(comma + 1), out weight))
				{
					weight = 1;
				}
				if (this.Weights.ContainsKey(word))
				{
					this.Weights[word] += weight;
				}
				else
				{
					this.Weights.Add(word, weight);
				}
			}
		}

		/// <summary>
		/// The words and weights as the layout service takes them.
		/// </summary>
		public string GetWordsText()
		{
			return this.SerializeWeights();
		}

		/// <summary>
		/// The colours as "#RRGGBB" joined by ';'; alpha is dropped so every colour comes out in hex.
		/// No colours give an empty string, which leaves colouring to the layout service.
		/// </summary>
		public string GetColorsHtml()
		{
			if (this.Colors == null || this.Colors.Count == 0)
			{
				return "";
			}
			return string.Join(";", (from color in this.Colors
			select ColorTranslator.ToHtml(Color.FromArgb(color.R, color.G, color.B))).ToArray());
		}

		/// <summary>
		/// Always replaces the list; entries ColorTranslator cannot read are skipped.
		/// </summary>
		private void ParseColors(string a)
		{
			this.Colors = new List<Color>();
			if (string.IsNullOrEmpty(a))
			{
				return;
			}
			foreach (string s in a.Split(new char[] { ';' }))
			{
				try
				{
					this.Colors.Add(ColorTranslator.FromHtml(s));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// "#RRGGBB", or an empty string when there is no border colour.
		/// </summary>
		public string GetBorderColorHex()
		{
			if (this.BorderColor == Color.Empty)
			{
				return "";
			}
			return ColorTranslator.ToHtml(Color.FromArgb(this.BorderColor.R, this.BorderColor.G, this.BorderColor.B));
		}

		/// <summary>
		/// The settings as 16 comma-separated fields. The words are not written; SerializeWeights
		/// keeps them. Commas in the title and subtitle are written as &amp;#44;.
		/// </summary>
		public string ToConfigString()
		{
			return string.Join(",", new string[]
			{
				this.Enabled.ToString(),
				this.Title?.Replace(",", "&#44;"),
				this.Subtitle?.Replace(",", "&#44;"),
				this.RepeatCount.ToString(),
				this.Opacity.ToString(),
				this.Spacing.ToString(),
				this.FontName,
				this.Tag,
				this.FontSize.ToString(),
				this.bufferSize.ToString(),
				this.ShapeType.ToString(),
				this.Width.ToString(),
				this.Height.ToString(),
				this.Scale.ToString(),
				this.GetBorderColorHex(),
				this.GetColorsHtml()
			});
		}

		/// <summary>
		/// Reads ToConfigString text. Input is applied only when it splits into exactly 16 fields;
		/// otherwise every field keeps its value.
		/// </summary>
		public void ParseConfigString(string a)
		{
			if (string.IsNullOrEmpty(a))
			{
				return;
			}
			string[] parts = a.Split(new char[] { ',' });
			if (parts.Length != 16)
			{
				return;
			}
			bool.TryParse(parts[0], out this.Enabled);
			this.Title = parts[1].Replace("&#44;", ",");
			this.Subtitle = parts[2].Replace("&#44;", ",");
			int.TryParse(parts[3], out this.RepeatCount);
			float.TryParse(parts[4], out this.Opacity);
			int.TryParse(parts[5], out this.Spacing);
			this.FontName = parts[6];
			this.Tag = parts[7];
			int.TryParse(parts[8], out this.FontSize);
			int.TryParse(parts[9], out this.bufferSize);
			int.TryParse(parts[10], out this.ShapeType);
			int.TryParse(parts[11], out this.Width);
			int.TryParse(parts[12], out this.Height);
			float.TryParse(parts[13], out this.Scale);
			this.BorderColor = Color.Empty;
			if (!string.IsNullOrEmpty(parts[14]))
			{
				try
				{
					this.BorderColor = ColorTranslator.FromHtml(parts[14]);
				}
				catch
				{
				}
			}
			this.ParseColors(parts[15]);
		}

		/// <summary>
		/// True when every setting, the words and weights and the colours match, so a layout made
		/// for one serves the other.
		/// </summary>
		public bool IsSameAs(OverlayConfig a)
		{
			return a != null && this.ToConfigString() == a.ToConfigString() && this.SerializeWeights() == a.SerializeWeights();
		}

		public OverlayConfig()
		{
			this.Title = "";
			this.Subtitle = "";
			this.Weights = new Dictionary<string, int>();
			this.RepeatCount = 1;
			this.Opacity = 1f;
			this.FontName = "";
			this.Tag = "";
			this.Colors = new List<Color>();
			this.BorderColor = Color.Empty;
			this.Scale = 1f;
		}
	}
}
