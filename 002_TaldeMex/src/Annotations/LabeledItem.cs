/*
 * Holds a label, a description and two untyped object slots (payload and tag) for an item derived
 * from LabeledItemBase. The constructor calls the startup helper first, then stores the label and
 * a description capped at 100 characters. ToString returns the label and GetDisplayText returns
 * the description, so the two can differ for one item.
 */
using System.Runtime.CompilerServices;
using Bootstrap;
using Resources3;
using LabeledListItems;

namespace Annotations
{
	internal class LabeledItem : LabeledItemBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetLabel()
		{
			return this.label;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetLabel(string value)
		{
			this.label = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetDescription()
		{
			return this.description;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetDescription(string value)
		{
			this.description = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public object GetPayload()
		{
			return this.payload;
		}

		/// <summary>
		/// Unlike label and description, whose setters are private, payload and Tag can be replaced
		/// after construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetPayload(object value)
		{
			this.payload = value;
		}

		public object Tag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.tag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.tag = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LabeledItem(string label, string description)
		{
			// Runs before the string table is read below.
			StartupHelper.EnsureInitialized();
			this.SetLabel(label);
			// A 250-character description keeps its first 100 characters followed by the table
			// string, while one of exactly 100 is stored unchanged; a null description throws
			// here.
			if (description.Length > 100)
			{
				this.SetDescription(description.Substring(0, 100) + StringTable.GetString2(134934));
				return;
			}
			this.SetDescription(description);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return this.GetLabel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDisplayText()
		{
			return this.GetDescription();
		}

		private string label;

		private string description;

		private object payload;

		private object tag;
	}
}
