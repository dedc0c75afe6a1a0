/*
 * Holds the display settings of one shape and turns them into a single comma-separated text line
 * and back. Serialize writes seventeen scalar values followed by the colour list, and Deserialize
 * accepts only a line that splits into exactly 18 parts. The tint and the colour list have their
 * own text helpers, which both paths use. IsSameAs compares two instances field by field, matching
 * lists by their joined text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PresentationSettings
{
	internal class ShapeSettings
	{
		public bool Visible;

		public string Title;

		public string Label;

		public int Width;

		public int Margin;

		public int Padding;

		public float Opacity;

		public int Thickness;

		public int Spacing;

		public int Height;

		public int Radius;

		/// <summary>
		/// Kept private so that SetZoom can hold it to the range 50 to 400.
		/// </summary>
		private int zoom;

		public float Scale;

		public int StartAngle;

		public int SweepAngle;

		public int FrameRate;

		public List<string> Tags;

		public List<string> Names;

		public List<int> Indexes;

		public List<Color> Colors;

		public Color Tint;

		public int GetZoom()
		{
			return this.zoom;
		}

		/// <summary>
		/// Values outside the range are clamped. For example, 30 becomes 50, 500 becomes 400, and
		/// 120 stays 120.
		/// </summary>
		public void SetZoom(int a)
		{
			this.zoom = a;
			if (this.zoom < 50)
			{
				this.zoom = 50;
			}
			else
			{
				if (this.zoom > 400)
				{
					this.zoom = 400;
				}
			}
		}

		/// <summary>
		/// Each colour is turned into HTML form by ColorTranslator.ToHtml. A null or empty list
		/// gives an empty string.
		/// </summary>
		public string ColorsToString()
		{
			List<string> list = new List<string>();
			if (this.Colors != null)
			{
				list.AddRange(from color in this.Colors
				select ColorTranslator.ToHtml(color));
			}
			string result;
			if (list.Count > 0)
			{
				result = string.Join(Resources3.StringTable.GetString2(122678), list.ToArray());
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// The old list is always replaced, even when the input is null or empty. The input is
		/// split on ';', and any part that ColorTranslator.FromHtml rejects is skipped without an
		/// error.
		/// </summary>
		public void ParseColors(string a)
		{
			this.Colors = new List<Color>();
			if (!string.IsNullOrEmpty(a))
			{
				string[] parts = a.Split(new char[]
				{
					';'
				});
				for (int i = 0; i < parts.Length; i++)
				{
					string s = parts[i];
					try
					{
						this.Colors.Add(ColorTranslator.FromHtml(s));
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// An empty tint gives an empty string. Otherwise the result is a prefix followed by the R,
		/// G, B and A bytes, each formatted with the same format string.
		/// </summary>
		public string TintToString()
		{
			string result = "";
			if (this.Tint != Color.Empty)
			{
				result = Resources3.StringTable.GetString2(130340) + this.Tint.R.ToString(Resources3.StringTable.GetString2(416020)) + this.Tint.G.ToString(Resources3.StringTable.GetString2(416020)) + this.Tint.B.ToString(Resources3.StringTable.GetString2(416020)) + this.Tint.A.ToString(Resources3.StringTable.GetString2(416020));
			}
			return result;
		}

		/// <summary>
		/// The first character is skipped and four two-digit hex pairs are read in R, G, B, A
		/// order. For example, "x11223344" gives R=17, G=34, B=51 and A=68. Any length other than 9
		/// resets the tint to Color.Empty, and a non-hex pair makes Convert.ToInt32 throw.
		/// </summary>
		public void ParseTint(string a)
		{
			if (string.IsNullOrEmpty(a) || a.Length != 9)
			{
				this.Tint = Color.Empty;
			}
			else
			{
				int red = Convert.ToInt32(a.Substring(1, 2), 16);
				int green = Convert.ToInt32(a.Substring(3, 2), 16);
				int blue = Convert.ToInt32(a.Substring(5, 2), 16);
				int alpha = Convert.ToInt32(a.Substring(7, 2), 16);
				this.Tint = Color.FromArgb(alpha, red, green, blue);
			}
		}

		/// <summary>
		/// Zoom is compared through GetZoom. Opacity and Scale are compared as exact float values.
		/// Lists are compared by their joined text, so element order matters.
		/// </summary>
		public bool IsSameAs(ShapeSettings a)
		{
			return this.Visible == a.Visible && this.Title == a.Title && this.Label == a.Label && this.Width == a.Width && this.Margin == a.Margin && this.Padding == a.Padding && this.Opacity == a.Opacity && this.Thickness == a.Thickness && this.Spacing == a.Spacing && this.Height == a.Height && this.Radius == a.Radius && this.GetZoom() == a.GetZoom() && this.Scale == a.Scale && this.StartAngle == a.StartAngle && this.SweepAngle == a.SweepAngle && this.FrameRate == a.FrameRate && this.Tint == a.Tint && this.ColorsToString() == a.ColorsToString() && string.Join(Resources3.StringTable.GetString2(60816), this.Tags.ToArray()) == string.Join(Resources3.StringTable.GetString2(60816), a.Tags.ToArray()) && string.Join(Resources3.StringTable.GetString2(60816), this.Names.ToArray()) == string.Join(Resources3.StringTable.GetString2(60816), a.Names.ToArray()) && string.Join<int>(Resources3.StringTable.GetString2(60816), this.Indexes) == string.Join<int>(Resources3.StringTable.GetString2(60816), a.Indexes);
		}

		/// <summary>
		/// Tags, Names and Indexes are not written, so a round trip loses them. Commas in the title
		/// and label are written as &amp;#44; so that they do not split the fields.
		/// </summary>
		internal string Serialize()
		{
			string result = string.Format(Resources3.StringTable.GetString2(416028), new object[]
			{
				this.Visible,
				this.Title?.Replace(",", "&#44;"),
				this.Label?.Replace(",", "&#44;"),
				this.Width,
				this.Margin,
				this.Padding,
				this.Opacity,
				this.Thickness,
				this.Spacing,
				this.Height,
				this.Radius,
				this.GetZoom(),
				this.Scale,
				this.StartAngle,
				this.SweepAngle,
				this.FrameRate,
				this.TintToString(),
				this.ColorsToString()
			});
			return result;
		}

		/// <summary>
		/// A null, empty or wrongly sized input leaves every field unchanged. A part that TryParse
		/// rejects sets its field to 0 or false.
		/// </summary>
		internal void Deserialize(string a)
		{
			if (!string.IsNullOrEmpty(a))
			{
				string[] parts = a.Split(new char[]
				{
					','
				});
				if (parts.Length == 18)
				{
					bool.TryParse(parts[0], out this.Visible);
					this.Title = parts[1].Replace("&#44;", ",");
					this.Label = parts[2].Replace("&#44;", ",");
					int.TryParse(parts[3], out this.Width);
					int.TryParse(parts[4], out this.Margin);
					int.TryParse(parts[5], out this.Padding);
					float.TryParse(parts[6], out this.Opacity);
					int.TryParse(parts[7], out this.Thickness);
					int.TryParse(parts[8], out this.Spacing);
					int.TryParse(parts[9], out this.Height);
					int.TryParse(parts[10], out this.Radius);
					// This writes the field directly, so a zoom read here is not clamped as
					// SetZoom would clamp it.
					int.TryParse(parts[11], out this.zoom);
					float.TryParse(parts[12], out this.Scale);
					int.TryParse(parts[13], out this.StartAngle);
					int.TryParse(parts[14], out this.SweepAngle);
					int.TryParse(parts[15], out this.FrameRate);
					this.ParseTint(parts[16]);
					this.ParseColors(parts[17]);
				}
			}
		}

		/// <summary>
		/// Visible, Spacing and StartAngle keep their type defaults of false and 0, and the lists
		/// start empty rather than null.
		/// </summary>
		public ShapeSettings()
		{
			this.Title = "";
			this.Label = "";
			this.Width = 200;
			this.Margin = 10;
			this.Padding = 10;
			this.Opacity = 0.9f;
			this.Thickness = 1;
			this.Height = 100;
			this.Radius = 100;
			this.zoom = 200;
			this.Scale = 1f;
			this.SweepAngle = 360;
			this.FrameRate = 30;
			this.Tags = new List<string>();
			this.Names = new List<string>();
			this.Indexes = new List<int>();
			this.Colors = new List<Color>();
			this.Tint = Color.Empty;
		}
	}
}
