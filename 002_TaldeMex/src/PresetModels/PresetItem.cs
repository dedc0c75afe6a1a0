/*
 * Holds one named preset: its value range, enabled and hit-test flags, description, category and
 * version, all kept as public mutable fields.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;

namespace PresetModels
{
	internal class PresetItem
	{
		public string Description = "";
		public string Category = "";
		public string Name = "";
		public float MinValue;
		/// <summary>
		/// This initializer is always overwritten by the constructor, whose maxValue defaults to 0.
		/// </summary>
		public float MaxValue = 1;
		public bool IsEnabled;
		public bool HitTest;
		public string Version = "";

		//创建
		public PresetItem(string name, float minValue = 0, float maxValue = 0, bool isEnabled = false, bool hitTest = false, string description = "", string category = "自定义")
		{
			Name = name;
			MinValue = minValue;
			MaxValue = maxValue;
			IsEnabled = isEnabled;
			HitTest = hitTest;
			Description = description;
			Category = category;
		}
	}
}
