/*
 * Declares PowerPoint COM interfaces for action settings, add-ins, shape adjustments and animation
 * behaviors, each bound to an interface ID and with a dispatch identifier on every member.
 * ActionSettings and AddIns derive from the PowerPoint Collection interface and IEnumerable.
 * ActionSettings is keyed by a mouse-activation enum, Adjustments by an int, and AddIns supplies
 * its own enumerator. AnimationBehavior acts as the hub: it hands out one effect object per effect
 * kind, plus its Timing and its Parent.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("9149348D-5A91-11CF-8700-00AA0060263B")]
	public interface ActionSetting
	{
		[DispId(0x7d3)]
		PpActionType Action { get; [param: In] set; }
		/// <summary>
		/// Run is read and written as a BSTR through the same dispatch member.
		/// </summary>
		[DispId(0x7d6)]
		string Run { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("9149348C-5A91-11CF-8700-00AA0060263B")]
	public interface ActionSettings : Microsoft.Office.Interop.PowerPoint.Collection, IEnumerable
	{
		/// <summary>
		/// Dispatch identifier 0 makes this indexer the default member, and the key is a
		/// PpMouseActivation value rather than a position.
		/// </summary>
		[DispId(0)]
		ActionSetting this[[In] PpMouseActivation Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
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

	[ComImport, Guid("91493461-5A91-11CF-8700-00AA0060263B")]
	public interface AddIn
	{
		[DispId(0x7d4)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Uses the Office core MsoTriState rather than bool, so both the getter and the setter
		/// work with the tri-state enum.
		/// </summary>
		[DispId(0x7d8)]
		MsoTriState Loaded { get; [param: In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, DefaultMember("Item"), Guid("91493460-5A91-11CF-8700-00AA0060263B")]
	public interface AddIns : Microsoft.Office.Interop.PowerPoint.Collection, IEnumerable
	{
		/// <summary>
		/// The custom marshaler turns the COM enumeration the server returns into a .NET
		/// IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so foreach over an AddIns
		/// reference binds to this one.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("9149347C-5A91-11CF-8700-00AA0060263B")]
	public interface Adjustments
	{
		/// <summary>
		/// A float value read and written by int index, through the default dispatch member.
		/// </summary>
		[DispId(0)]
		float this[[In] int Index] { get; [param: In] set; }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("914934E4-5A91-11CF-8700-00AA0060263B")]
	public interface AnimationBehavior
	{
		/// <summary>
		/// Returned as a bare IDispatch object, so the caller must cast or late-bind it.
		/// </summary>
		[DispId(0x7d2)]
		object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0x7d3)]
		MsoAnimAdditive Additive { get; [param: In] set; }
		[DispId(0x7d4)]
		MsoAnimAccumulate Accumulate { get; [param: In] set; }
		/// <summary>
		/// Type, Additive and Accumulate are enum values that can be both read and set.
		/// </summary>
		[DispId(0x7d5)]
		MsoAnimType Type { get; [param: In] set; }
		[DispId(0x7d6)]
		MotionEffect MotionEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d7)]
		ColorEffect ColorEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d8)]
		ScaleEffect ScaleEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7d9)]
		RotationEffect RotationEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7da)]
		PropertyEffect PropertyEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7db)]
		Timing Timing { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispId(0x7dc)]
		void Delete();
		[DispId(0x7dd)]
		CommandEffect CommandEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7de)]
		FilterEffect FilterEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x7df)]
		SetEffect SetEffect { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
