/*
 * Holds one set of export options for ExportDialog: a size mode, an export scope, a default
 * position and a fixed name, custom dimensions, border and spacing values, a stretch flag, a
 * background color, a DPI, an overwrite flag and a count. Every accessor only reads or writes its
 * backing field, with no validation or conversion, so whatever the caller stores comes back
 * unchanged, including null strings and zero or negative sizes. The constructor calls
 * StartupHelper.EnsureInitialized before any value can be set.
 */
using System.Runtime.CompilerServices;
using Bootstrap;
namespace App.Settings
{
	internal partial class ExportDialog : App.Common.TitleBarForm
	{
		/// <summary>
		/// Being private to ExportDialog, only the dialog's own code can create or read instances,
		/// and every field keeps its default of zero, false or null until a setter runs.
		/// </summary>
		private class ExportLayout
		{
			private PptExport.ExportSettings.ExportSizeMode modelType;
			/// <summary>
			/// Holds an ExportScope value despite its name, and is reached only through
			/// GetAlignment and SetAlignment rather than a property.
			/// </summary>
			private PptExport.ExportSettings.ExportScope alignment;
			private string defaultPosition;
			private string fixName;
			private int customWidth;
			private int customHeight;
			private int borderSpace;
			private bool isStretch;
			private int backColor;
			private float exportDpi;
			private bool overSameName;
			private int outBorder;
			private int inBorder;
			private int showNum;
			public PptExport.ExportSettings.ExportSizeMode ExportModelType
			{
				// Each accessor in this class is marked NoInlining, so the JIT keeps it as a real
				// call instead of folding it into the caller.
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.modelType;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.modelType = value;
				}
			}

			/// <summary>
			/// The scope is exposed as a method pair, so code that binds by property name will not
			/// find it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public PptExport.ExportSettings.ExportScope GetAlignment()
			{
				return this.alignment;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetAlignment(PptExport.ExportSettings.ExportScope value)
			{
				this.alignment = value;
			}

			public string DefualtExportPosition
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.defaultPosition;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.defaultPosition = value;
				}
			}

			public string ExportFixName
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.fixName;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.fixName = value;
				}
			}

			/// <summary>
			/// Custom dimensions are plain ints with no lower bound, so a width of 0 or -5 is
			/// stored as given.
			/// </summary>
			public int CustomWidth
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.customWidth;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.customWidth = value;
				}
			}

			public int CustomHeight
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.customHeight;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.customHeight = value;
				}
			}

			public int BorderSpace
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.borderSpace;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.borderSpace = value;
				}
			}

			public bool IsStreach
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.isStretch;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.isStretch = value;
				}
			}

			/// <summary>
			/// The color is kept as a raw int, and any meaning of its bits is left to the code that
			/// reads it.
			/// </summary>
			public int BackColor
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.backColor;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.backColor = value;
				}
			}

			/// <summary>
			/// The DPI is stored as a float without rounding, so a value such as 96.5 is kept
			/// exactly as given.
			/// </summary>
			public float ExportDpi
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.exportDpi;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.exportDpi = value;
				}
			}

			public bool OverSameName
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.overSameName;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.overSameName = value;
				}
			}

			public int OutBorder
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.outBorder;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.outBorder = value;
				}
			}

			public int InBorder
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.inBorder;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.inBorder = value;
				}
			}

			public int ShowNum
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.showNum;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.showNum = value;
				}
			}

			/// <summary>
			/// Runs StartupHelper.EnsureInitialized before the new instance is returned, and sets
			/// no fields itself.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ExportLayout()
			{
				StartupHelper.EnsureInitialized();
			}
		}
	}
}
