/*
 * Exposes sixty-two embedded images as static Bitmap accessors on ImageResources2. Every accessor
 * takes the same two steps. First it asks Resources3.StringTable.GetString2 for a resource name
 * using a fixed integer key. Then it passes that name, with the class's resourceCulture, to
 * ResourceManager.GetObject and casts the result to Bitmap. The accessors keep no state of their
 * own and read only those two static members, so they can be called in any order and any number of
 * times.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;

namespace App.Images
{
	internal partial class ImageResources2
	{
		/// <summary>
		/// MethodImplOptions.NoInlining stops the JIT from inlining this method into its caller, so
		/// the accessor keeps its own stack frame at run time. Every accessor below carries the
		/// same attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource01()
		{
			// The resource name is resolved at run time from key 18704, so the key is the only
			// thing tying this accessor to its image. Writing ImageResources2.resourceCulture in
			// full reads the same static member that the other accessors use unqualified.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18704), ImageResources2.resourceCulture);
			// If no resource has the looked-up name, GetObject returns null and this cast hands
			// null to the caller without failing. A resource stored as some other type would
			// instead throw InvalidCastException at this cast.
			return (Bitmap)@object;
		}

		/// <summary>
		/// Same pattern with key 18724. Two accessors given the same key would return the same
		/// resource, so each key must stay distinct for the images to differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource02()
		{
			// GetObject tries the culture in resourceCulture first, then that culture's parents,
			// then the neutral resources. A null culture makes it use the current thread's UI
			// culture.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18724), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource03()
		{
			// The name lookup runs on every call, before GetObject. Nothing in this method keeps
			// the name or the Bitmap between calls.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18766), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource04()
		{
			// If GetString2 returned null for key 18812, GetObject would throw
			// ArgumentNullException rather than return null.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18812), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource05()
		{
			// GetObject throws MissingManifestResourceException when no usable resource set exists
			// for the culture chain, including the neutral one. That exception reaches the caller
			// unchanged, since no accessor catches anything.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18838), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource06()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18874), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource07()
		{
			// The returned Bitmap wraps a GDI+ image and implements IDisposable.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18912), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource08()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(18952), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource09()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19000), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource10()
		{
			// The keys rise in step with the accessor numbers, for example 19000 for
			// ImageResource09 and 19042 for ImageResource10. Only the key passed here decides
			// which name GetObject receives, however.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19042), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource11()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19086), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource12()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19134), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource13()
		{
			// Key 19160 is used only by this accessor, so it alone yields this resource. Any
			// change to the key changes which image ImageResource13 returns.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19160), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource14()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19198), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource15()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19254), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource16()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19300), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource17()
		{
			// Because both lookups go through static members, this accessor needs no instance of
			// ImageResources2 and can be called from any code in the assembly.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19330), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource18()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19354), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource19()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19382), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource20()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19424), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource21()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19460), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource22()
		{
			// Changing resourceCulture affects every accessor at once. After such a change, a call
			// here may return a culture-specific image for key 19498 instead of the neutral one,
			// if the resources hold one.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19498), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource23()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19540), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource24()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19564), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource25()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19600), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource26()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19640), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource27()
		{
			// The cast is a direct reference cast. A resource stored under this name as an Icon or
			// a byte array fails here rather than being converted to a Bitmap.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19682), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource28()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19718), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource29()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19756), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource30()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19798), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource31()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19832), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource32()
		{
			// Trace for ImageResource32: GetString2(19858) yields a name. GetObject looks it up in
			// resourceCulture, then in its parents, then in the neutral set. The first match is
			// cast to Bitmap, and null is returned if none matches.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19858), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource33()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19898), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource34()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19940), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource35()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(19980), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource36()
		{
			// For example, ImageResource36 passes 20002. Whatever name that key yields is looked
			// up first in resourceCulture, then in its parent cultures, and last in the neutral
			// resources.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20002), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource37()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20040), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource38()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20082), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource39()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20102), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource40()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20140), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource41()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20178), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource42()
		{
			// Any new accessor must keep this shape. It needs a key that GetString2 maps to an
			// existing resource name, and a resource that deserializes to Bitmap; otherwise the
			// call returns null or the cast throws.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20210), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource43()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20244), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource44()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20282), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource45()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20320), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource46()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20360), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource47()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20398), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource48()
		{
			// Callers that place this result in a control without checking it will receive null if
			// key 20430 names no resource in any culture the manager searches.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20430), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource49()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20478), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource50()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20524), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource51()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20562), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource52()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20584), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource53()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20616), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource54()
		{
			// Nothing here validates key 20646 before the lookup, so an unexpected name from
			// GetString2 shows up only as a null or failed cast on this line's result.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20646), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource55()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20688), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource56()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20724), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource57()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20758), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource58()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20802), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource59()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20832), resourceCulture);
			// The methods are internal, so only code in the same assembly can reach these images
			// through this class.
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource60()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20858), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource61()
		{
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20886), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap ImageResource62()
		{
			// Last accessor: key 20916 leads to the name passed to GetObject, under the same
			// culture and null rules as every accessor above.
			object @object = ResourceManager.GetObject(global::Resources3.StringTable.GetString2(20916), resourceCulture);
			return (Bitmap)@object;
		}
	}
}
