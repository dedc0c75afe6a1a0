/*
 * Plain record of a key, value, active flag, label, note and an effect-timing range.
 */
using System;
using System.Runtime.CompilerServices;

namespace RecordModels
{
	internal class RecordItem
	{
		public string Key;

		public string Value;

		public bool IsActive;

		public string Label;

		public string Note;

		public Office.ShapeXml.Base.AnimationStoreBase.EffectTiming Range;
	}
}
