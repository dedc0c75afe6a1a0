/*
 * Declares further PowerPoint COM interfaces: animation behavior and animation point collections,
 * animation settings, borders, cells, columns, charts, chart formats, color effects, color formats
 * and color schemes. AnimationBehaviors and AnimationPoints derive from the PowerPoint Collection
 * interface and IEnumerable. Each supplies Count, an int indexer, an enumerator that converts COM
 * enumeration to .NET, and an Add whose optional Index becomes -1 when omitted. Colors flow
 * through ColorFormat, which ColorEffect hands out as By, From and To, and whose default member is
 * the RGB integer.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934E3-5A91-11CF-8700-00AA0060263B")]
	public interface AnimationBehaviors : Microsoft.Office.Interop.PowerPoint.Collection, IEnumerable
	{
		/// <summary>
		/// The custom marshaler adapts the server's COM enumeration to IEnumerator, and new hides
		/// the inherited GetEnumerator so foreach uses this one.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		[DispId(11)]
		int Count { get; }
		[DispId(0x7d2)]
		object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		/// <summary>
		/// Index is an int position, and dispatch identifier 0 makes this the default member.
		/// </summary>
		[DispId(0)]
		AnimationBehavior this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Type chooses the behavior kind. If the caller omits Index, -1 is marshaled in its place.
		/// The created behavior comes back as an interface.
		/// </summary>
		[DispId(0x7d3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnimationBehavior Add([In] MsoAnimType Type, [In, Optional, DefaultParameterValue(-1)] int Index);
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934EB-5A91-11CF-8700-00AA0060263B")]
	public interface AnimationPoint
	{
		[DispId(0x7d3)]
		void Delete();
		[DispId(0x7d4)]
		float Time { get; [param: In] set; }
		/// <summary>
		/// Typed dynamic over a VARIANT, so the point's value can hold any type a VARIANT carries
		/// and is both read and set as one.
		/// </summary>
		[DispId(0x7d5)]
		dynamic Value { [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] set; }
		/// <summary>
		/// Formula travels as a BSTR in both directions.
		/// </summary>
		[DispId(0x7d6)]
		string Formula { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934EA-5A91-11CF-8700-00AA0060263B")]
	public interface AnimationPoints : Microsoft.Office.Interop.PowerPoint.Collection, IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		[DispId(11)]
		int Count { get; }
		[DispId(0)]
		AnimationPoint this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// As in AnimationBehaviors.Add, an omitted Index is sent as -1, and the new point is
		/// returned.
		/// </summary>
		[DispId(0x7d3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnimationPoint Add([In, Optional, DefaultParameterValue(-1)] int Index);
		/// <summary>
		/// Smooth applies to the whole point collection and is an MsoTriState rather than a bool.
		/// </summary>
		[DispId(0x7d4)]
		MsoTriState Smooth { get; [param: In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("9149348B-5A91-11CF-8700-00AA0060263B")]
	public interface AnimationSettings
	{
		[DispId(0x7d8)]
		PpAdvanceMode AdvanceMode { get; [param: In] set; }
		/// <summary>
		/// PlaySettings is read-only and returns an interface, while the other settings are enums
		/// that can be read and set.
		/// </summary>
		[DispId(0x7da)]
		PlaySettings PlaySettings { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7de)]
		MsoTriState AnimateBackground { get; [param: In] set; }
		[DispId(0x7e0)]
		PpChartUnitEffect ChartUnitEffect { get; [param: In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934CA-5A91-11CF-8700-00AA0060263B")]
	public interface Borders : Microsoft.Office.Interop.PowerPoint.Collection, IEnumerable
	{
		/// <summary>
		/// Keyed by a PpBorderType value rather than a position, and each border comes back as a
		/// LineFormat.
		/// </summary>
		[DispId(0)]
		LineFormat this[[In] PpBorderType BorderType] { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934C9-5A91-11CF-8700-00AA0060263B")]
	public interface Cell
	{
		/// <summary>
		/// Shape is the shape inside the cell, returned as an interface and read-only.
		/// </summary>
		[DispId(0x7d3)]
		Shape Shape { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d4)]
		Borders Borders { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("92D41A55-F07E-4CA4-AF6F-BEF486AA4E6F")]
	public interface Chart
	{
		[DispId(0x7dc)]
		Shapes Shapes { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Index is an optional VARIANT, and LCIDConversion(1) places the locale ID after it. The
		/// result is typed dynamic over IDispatch, so member calls on it are bound at run time.
		/// </summary>
		[DispId(0x7fb), LCIDConversion(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		dynamic SeriesCollection([In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("92D41A5C-F07E-4CA4-AF6F-BEF486AA4E6F")]
	public interface ChartFormat
	{
		/// <summary>
		/// Fill and Line return the Office fill and line formats for the chart element.
		/// </summary>
		[DispId(0x7d1)]
		FillFormat Fill { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d3)]
		LineFormat Line { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934E6-5A91-11CF-8700-00AA0060263B")]
	public interface ColorEffect
	{
		/// <summary>
		/// By, From and To each return their own ColorFormat, which is read-only here and changed
		/// through its own properties.
		/// </summary>
		[DispId(0x7d3)]
		ColorFormat By { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d4)]
		ColorFormat From { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d5)]
		ColorFormat To { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// DefaultMember("RGB") matches dispatch identifier 0 on RGB, so a late-bound read of a
	/// ColorFormat's value yields its RGB integer.
	/// </summary>
	[ComImport, Guid("91493452-5A91-11CF-8700-00AA0060263B"), DefaultMember("RGB")]
	public interface ColorFormat
	{
		[DispId(0)]
		int RGB { get; [param: In] set; }
		/// <summary>
		/// Type is read-only and reports how the color is currently defined.
		/// </summary>
		[DispId(0x65)]
		MsoColorType Type { get; }
		[DispId(0x7d3)]
		PpColorSchemeIndex SchemeColor { get; [param: In] set; }
		/// <summary>
		/// TintAndShade and Brightness are floats that can be read and set, alongside the
		/// enum-based SchemeColor and ObjectThemeColor.
		/// </summary>
		[DispId(0x67)]
		float TintAndShade { get; [param: In] set; }
		[DispId(0x68)]
		MsoThemeColorIndex ObjectThemeColor { get; [param: In] set; }
		[DispId(0x69)]
		float Brightness { get; [param: In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("9149346F-5A91-11CF-8700-00AA0060263B")]
	public interface ColorScheme : Microsoft.Office.Interop.PowerPoint.Collection, IEnumerable
	{
		/// <summary>
		/// IndexerName("Colors") exposes this indexer as Colors in metadata, while C# still writes
		/// scheme[index]. It is keyed by PpColorSchemeIndex and returns an RGBColor.
		/// </summary>
		[IndexerName("Colors"), DispId(0)]
		RGBColor this[[In] PpColorSchemeIndex SchemeColor] { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934C5-5A91-11CF-8700-00AA0060263B")]
	public interface Column
	{
		/// <summary>
		/// A float that can be both read and set through a single dispatch member.
		/// </summary>
		[DispId(0x7d6)]
		float Width { get; [param: In] set; }
	}
}
