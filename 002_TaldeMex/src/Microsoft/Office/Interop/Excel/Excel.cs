/*
 * Declares the COM interfaces that .NET code uses to work with Excel. The application interface
 * gives the active window, the active workbook and the workbooks collection. The workbook
 * interface gives its sheets and VBA project, and it can close or save itself. The worksheet
 * interface gives cells, rows, columns, shapes, hyperlinks and ranges. No logic runs here: each
 * call goes through the COM runtime by the member's dispatch identifier, with strings marshaled as
 * BSTR and object arguments as VARIANT.
 */
namespace Microsoft.Office.Interop.Excel
{
	using Microsoft.Office.Core;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The GUID is the interface ID used when the runtime queries the COM object for this
	/// interface, so changing it stops the cast from working.
	/// </summary>
	[ComImport, Guid("000208D5-0000-0000-C000-000000000046")]
	public interface _Application
	{
		[DispId(0x2f7)]
		Window ActiveWindow { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x134)]
		Workbook ActiveWorkbook { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x23c)]
		Workbooks Workbooks { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x13a)]
		int Build { [LCIDConversion(0)] get; }
		[DispId(0x8b)]
		string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] set; }
		/// <summary>
		/// Both accessors take the locale ID first; for the setter, the In value follows it.
		/// </summary>
		[DispId(0x157)]
		bool DisplayAlerts { [LCIDConversion(0)] get; [LCIDConversion(0)] [param: In] set; }
		/// <summary>
		/// LCIDConversion(2) places the locale ID after Text and Procedure, as the third unmanaged
		/// argument.
		/// </summary>
		[DispId(770), LCIDConversion(2)]
		void OnUndo([param: MarshalAs(UnmanagedType.BStr), In] string Text, [param: MarshalAs(UnmanagedType.BStr), In] string Procedure);
		[DispId(0x123)]
		string Path { [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x12e)]
		void Quit();
		[DispId(0x188)]
		string Version { [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// The FileDialog property takes the dialog type as its argument; callers reach it through
		/// its get_FileDialog accessor.
		/// </summary>
		[DispId(0x796)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FileDialog get_FileDialog([In] MsoFileDialogType fileDialogType);
		[DispId(0x79e)]
		int Hwnd { get; }
	}
}

namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("000208da-0000-0000-c000-000000000046")]
	public interface _Workbook
	{
		/// <summary>
		/// Typed dynamic and marshaled as IDispatch, so the concrete sheet interface is not fixed
		/// here and member access on the result is bound at run time.
		/// </summary>
		[DispId(0x133)]
		dynamic ActiveSheet { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		/// <summary>
		/// All three arguments are optional VARIANTs that callers may omit, and LCIDConversion(3)
		/// appends the locale ID after them.
		/// </summary>
		[DispId(0x115), LCIDConversion(3)]
		void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
		[DispId(0x1e5)]
		Sheets Sheets { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x5bd)]
		Microsoft.Vbe.Interop.VBProject VBProject { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Eleven of the twelve parameters are optional VARIANTs. AccessMode is a plain enum that
		/// falls back to xlNoChange when omitted. LCIDConversion(12) places the locale ID after all
		/// twelve.
		/// </summary>
		[DispId(0x785), LCIDConversion(12)]
		void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
	}
}

namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
	public interface _Worksheet
	{
		[DispId(110)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] set; }
		[DispId(0x561)]
		Shapes Shapes { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0xee)]
		Range Cells { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0xf1)]
		Range Columns { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// IndexerName("Range") names this indexer Range in metadata, while C# callers write
		/// sheet[cell1] or sheet[cell1, cell2]. Both arguments are VARIANTs, and Excel decides how
		/// to read them.
		/// </summary>
		[DispId(0xc5), IndexerName("Range")]
		Range this[[In, MarshalAs(UnmanagedType.Struct)] object Cell1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cell2] { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x102)]
		Range Rows { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Like Build, this getter receives the locale ID as its first unmanaged argument.
		/// </summary>
		[DispId(0x19c)]
		Range UsedRange { [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0x571)]
		Hyperlinks Hyperlinks { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
