/*
 * Exposes sixty-two bitmap images stored as resources, one static accessor per image. Each
 * accessor asks Resources3.StringTable.GetString2 for a resource name using a fixed integer,
 * passes that name and the class's resourceCulture to ResourceManager.GetObject, and casts the
 * returned object to Bitmap. The accessors share only the ResourceManager and resourceCulture
 * members of the partial class, and they can be called in any order. A caller gets null when the
 * manager has no entry under that name, and an InvalidCastException when the stored object is not
 * a Bitmap.
 */
using System.CodeDom.Compiler;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
namespace App.Images
{
	internal partial class ImageResources2
	{
		/// <summary>
		/// NoInlining stops the JIT from folding this accessor into its callers, so each lookup
		/// runs as its own call. SpecialName sets the metadata flag that compilers and tools read
		/// as marking a method with a special role, such as a property accessor. Every accessor
		/// below carries the same pair, so a new one should carry both to match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image01()
		{
			// The resource name is not written here. GetString2 turns the integer 20952 into the
			// key string, and that key goes to GetObject together with resourceCulture. When
			// resourceCulture is null, ResourceManager uses the current UI culture. A culture with
			// no matching entry falls back along the parent-culture chain to the neutral
			// resources.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(20952), ImageResources2.resourceCulture);
			// This is a plain reference cast. A null result from GetObject passes through as null,
			// so callers must check it before drawing. A stored object of any other type throws
			// InvalidCastException here.
			return (Bitmap)@object;
		}

		/// <summary>
		/// This follows the same pattern as Image01, and only the integer key differs. Each
		/// accessor therefore maps one fixed key to one image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image02()
		{
			// Key 21000 is resolved through the same string table. The name that GetObject
			// receives changes only if the table's entry for 21000 changes, not through any edit
			// to this method.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21000), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image03()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21042), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image04()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21070), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image05()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21110), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image06()
		{
			// No field is set and nothing is kept between calls. Every call repeats both the
			// string-table lookup and the GetObject call, so callers that draw the image often can
			// hold on to the returned Bitmap themselves.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21134), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image07()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21160), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image08()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21222), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image09()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21290), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image10()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21358), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image11()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21424), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image12()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21486), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image13()
		{
			// The integer keys rise in step with the accessor numbers, from 20952 in Image01 to
			// 22842 in Image62. The gaps between them are uneven, such as 48 between Image01 and
			// Image02 and 16 between Image16 and Image17.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21552), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image14()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21596), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image15()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21638), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image16()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21684), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image17()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21700), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image18()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21720), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image19()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21742), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image20()
		{
			// Renaming this method leaves the lookup unchanged, because the key comes only from
			// the integer passed to GetString2 and never from the method name.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21768), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image21()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21784), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image22()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21810), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image23()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21832), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image24()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21850), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image25()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21878), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image26()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21900), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image27()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21920), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image28()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21950), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image29()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(21972), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image30()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22004), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image31()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22026), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image32()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22050), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image33()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22076), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image34()
		{
			// None of the accessors catches anything, so exceptions from the lookup itself
			// propagate out of this method unhandled. One example is the
			// MissingManifestResourceException that ResourceManager throws when it finds no usable
			// resources at all.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22106), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image35()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22138), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image36()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22174), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image37()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22198), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image38()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22228), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image39()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22262), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image40()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22286), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image41()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22312), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image42()
		{
			// Each of the sixty-two integers appears only once, because the keys strictly
			// increase. Two accessors can return the same image only if the string table maps two
			// different keys to one name.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22340), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image43()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22364), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image44()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22388), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image45()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22414), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image46()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22442), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image47()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22460), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image48()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22490), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image49()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22514), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image50()
		{
			// resourceCulture is read on every call rather than captured once. A change to it
			// affects the next call to any accessor, but not Bitmaps already handed out.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22540), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image51()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22564), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image52()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22596), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image53()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22626), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image54()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22654), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image55()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22680), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image56()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22702), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image57()
		{
			// Image57 passes 22722 to GetString2 and hands the returned name, with
			// resourceCulture, to GetObject. It then returns the result cast to Bitmap, or null
			// when the name has no entry.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22722), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image58()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22740), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image59()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22760), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image60()
		{
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22786), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image61()
		{
			// GetObject is typed to return object, so nothing in the signature ties key 22814 to
			// an image. The cast on the next line is the only point where a resource of the wrong
			// type shows up.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22814), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal static Bitmap Image62()
		{
			// This is the last accessor and uses the highest key, 22842. An accessor added after
			// it would take the same three steps: resolve the integer through GetString2, look the
			// name up with resourceCulture, and cast the result to Bitmap.
			object @object = ResourceManager.GetObject(Resources3.StringTable.GetString2(22842), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}
	}
}
