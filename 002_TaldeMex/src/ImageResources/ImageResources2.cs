/*
 * Gives the program access to a set of bitmap images stored as resources, each through either a
 * static method or a static read-only property. Every member follows the same two steps: it passes
 * a fixed integer to StringTable.GetString2 to get a resource name, then asks Resources.GetObject
 * for the object under that name in the culture held by ImageResources2.resourceCulture, and casts
 * the result to Bitmap. Nothing is stored between calls, so members can be called in any order and
 * each call repeats the whole lookup. The one input every member shares is resourceCulture, which
 * is read again on each call.
 */
namespace ImageResources
{
    using System.Drawing;
    using Resources3;

	internal partial class ImageResources2
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers. Every accessor in
		/// the class carries the same attribute, so each lookup runs as its own call frame.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap01()
		{
			 // The two lookups run in a fixed order. GetString2(33776) first produces the resource
			 // name, and only then does GetObject search for that name under resourceCulture.
			 // GetObject returns the result typed as object, which is why the next line casts it.
			 object obj = Resources.GetObject(StringTable.GetString2(33776), ImageResources2.resourceCulture);
			// This is a plain reference cast. A null from GetObject reaches the caller as null. An
			// object of any type other than Bitmap throws InvalidCastException here rather than
			// later in the caller.
			return (global::System.Drawing.Bitmap)obj;
		}

		/// <summary>
		/// This read-only static property runs the same lookup as the LoadBitmap methods. Reading
		/// fileLocation and calling one of those methods differ only in call syntax, not in
		/// behaviour.
		/// </summary>
		internal static global::System.Drawing.Bitmap fileLocation
		{
			// For a property, the MethodImpl attribute is placed on the get accessor, because that
			// accessor is the method the JIT compiles.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // Integer 33816 selects the name. This getter keeps no field, so every read of
				 // fileLocation calls GetString2 and GetObject again.
				 object obj = Resources.GetObject(StringTable.GetString2(33816), ImageResources2.resourceCulture);
				// The same cast rule applies as in the methods: null passes through, and a
				// non-Bitmap object throws at this line.
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap025()
		{
			 // LoadBitmap025 differs from its neighbours only in the integer 33844. The method
			 // name has no link to the key, so renaming the method leaves the returned image
			 // unchanged, while editing the number changes it.
			 object obj = Resources.GetObject(StringTable.GetString2(33844), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap03()
		{
			 // Worked trace: LoadBitmap03() calls GetString2(33860), passes the name it gets back
			 // plus resourceCulture to GetObject, and returns the result cast to Bitmap.
			 object obj = Resources.GetObject(StringTable.GetString2(33860), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap042()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(33880), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap053()
		{
			 // Neither call is wrapped in a try block. An exception raised inside GetString2 or
			 // GetObject propagates directly to whoever called LoadBitmap053.
			 object obj = Resources.GetObject(StringTable.GetString2(33904), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap062()
		{
			 // resourceCulture is read at the moment of the call. If it changes between two calls
			 // of LoadBitmap062, the same name can be looked up under two different cultures.
			 object obj = Resources.GetObject(StringTable.GetString2(33930), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap074()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(33954), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap082()
		{
			 // Like every member here, LoadBitmap082 takes no arguments. The integer 33978 is its
			 // only input apart from the shared culture value.
			 object obj = Resources.GetObject(StringTable.GetString2(33978), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap094()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34000), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap102()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34020), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap generateCuttingBtn
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The generateCuttingBtn getter looks up key 34042. Its result depends only on
				 // that integer and on resourceCulture.
				 object obj = Resources.GetObject(StringTable.GetString2(34042), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap114()
		{
			 // LoadBitmap114 passes 34082. Inserting a member anywhere in the class does not shift
			 // this key, because each integer is written out literally.
			 object obj = Resources.GetObject(StringTable.GetString2(34082), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap123()
		{
			// Integer 14086 goes through exactly the same path as the others. This method returns
			// the right image only if StringTable yields the intended name for this integer.
			object obj = Resources.GetObject(StringTable.GetString2(14086), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap132()
		{
			// As in LoadBitmap123, the literal 14116 is the only thing that separates this
			// method's result from the others.
			object obj = Resources.GetObject(StringTable.GetString2(14116), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap gradientStyle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The gradientStyle getter looks up key 34108. Two reads in a row go through
				 // GetObject twice, because this class holds no cache.
				 object obj = Resources.GetObject(StringTable.GetString2(34108), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap145()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34138), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap GroupHelp
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The GroupHelp getter uses 34166. Its name casing differs from the neighbouring
				 // groupShapes, but the lookup is identical.
				 object obj = Resources.GetObject(StringTable.GetString2(34166), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap153()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34188), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap165()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34208), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap groupShapes
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The groupShapes getter uses 34232.
				 object obj = Resources.GetObject(StringTable.GetString2(34232), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap groupShapes1
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // groupShapes1 is a separate lookup from groupShapes. Its key is 34258 rather
				 // than 34232, so the two properties can return different images.
				 object obj = Resources.GetObject(StringTable.GetString2(34258), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap17()
		{
			 // LoadBitmap17 uses key 34286.
			 object obj = Resources.GetObject(StringTable.GetString2(34286), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap183()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34304), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap hideMasterAnim
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The hideMasterAnim getter uses 34334. The three hideMaster properties below it
				 // differ only in their keys: 34334, 34366 and 34398.
				 object obj = Resources.GetObject(StringTable.GetString2(34334), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap hideMasterBack
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The hideMasterBack getter uses 34366.
				 object obj = Resources.GetObject(StringTable.GetString2(34366), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap hideMastershape
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The hideMastershape getter uses 34398.
				 object obj = Resources.GetObject(StringTable.GetString2(34398), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap hideOtherSlideShape
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The hideOtherSlideShape getter uses 34432, following the same steps as the
				 // hideMaster properties above it.
				 object obj = Resources.GetObject(StringTable.GetString2(34432), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap homeschool
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The homeschool getter uses 34474.
				 object obj = Resources.GetObject(StringTable.GetString2(34474), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap195()
		{
			 // LoadBitmap195 uses 34498. Its result is cast the same way, so a non-Bitmap resource
			 // under this name would fail at the cast on the next line.
			 object obj = Resources.GetObject(StringTable.GetString2(34498), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap hotkey
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The hotkey getter uses key 34524.
				 object obj = Resources.GetObject(StringTable.GetString2(34524), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap204()
		{
			 // LoadBitmap204 uses 34540.
			 object obj = Resources.GetObject(StringTable.GetString2(34540), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap215()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34556), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap224()
		{
			 // LoadBitmap224 uses 34574.
			 object obj = Resources.GetObject(StringTable.GetString2(34574), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap234()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34592), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap24()
		{
			 // LoadBitmap24 uses 34610. Its name has fewer digits than LoadBitmap234, but nothing
			 // in the code ties name length to the key.
			 object obj = Resources.GetObject(StringTable.GetString2(34610), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap25()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34628), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap262()
		{
			 // LoadBitmap262 uses 34646.
			 object obj = Resources.GetObject(StringTable.GetString2(34646), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap272()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34664), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap283()
		{
			 // LoadBitmap283 uses 34680.
			 object obj = Resources.GetObject(StringTable.GetString2(34680), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap303()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34712), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap312()
		{
			 // LoadBitmap312 uses 34728.
			 object obj = Resources.GetObject(StringTable.GetString2(34728), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap322()
		{
			// LoadBitmap322 uses 34744. Only the leading whitespace differs from its neighbours;
			// the behaviour is identical.
			object obj = Resources.GetObject(StringTable.GetString2(34744), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap332()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34760), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap342()
		{
			 // LoadBitmap342 uses 34776.
			 object obj = Resources.GetObject(StringTable.GetString2(34776), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap352()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34792), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap36()
		{
			 // LoadBitmap36 uses 34822.
			 object obj = Resources.GetObject(StringTable.GetString2(34822), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap372()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34844), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap38()
		{
			 // LoadBitmap38 uses 34870.
			 object obj = Resources.GetObject(StringTable.GetString2(34870), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap39()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34906), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap40()
		{
			 // LoadBitmap40 uses 34928.
			 object obj = Resources.GetObject(StringTable.GetString2(34928), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap41()
		{
			 object obj = Resources.GetObject(StringTable.GetString2(34956), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap42()
		{
			 // LoadBitmap42 uses 34982.
			 object obj = Resources.GetObject(StringTable.GetString2(34982), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap43()
		{
			 // LoadBitmap43 uses 35010.
			 object obj = Resources.GetObject(StringTable.GetString2(35010), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap image
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The image getter uses 35044 and returns whatever Bitmap GetObject provides
				 // under that name, with no further processing.
				 object obj = Resources.GetObject(StringTable.GetString2(35044), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap44()
		{
			 // LoadBitmap44 passes 20758 through the same GetString2 and GetObject sequence.
			 // Whether it returns the expected image rests entirely on that integer.
			 object obj = Resources.GetObject(StringTable.GetString2(20758), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap imageBlur
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The imageBlur getter uses 35058. Nothing is done to the image here; the bitmap
				 // is returned as loaded.
				 object obj = Resources.GetObject(StringTable.GetString2(35058), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Drawing.Bitmap LoadBitmap45()
		{
			 // LoadBitmap45 uses 35080.
			 object obj = Resources.GetObject(StringTable.GetString2(35080), ImageResources2.resourceCulture);
			return (global::System.Drawing.Bitmap)obj;
		}

		internal static global::System.Drawing.Bitmap imagePro
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The imagePro getter uses 35108.
				 object obj = Resources.GetObject(StringTable.GetString2(35108), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap imagePro_color
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // imagePro_color is a separate lookup from imagePro, using 35128 instead of
				 // 35108.
				 object obj = Resources.GetObject(StringTable.GetString2(35128), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap imageTrans_decrease
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The imageTrans_decrease getter uses 35160. No pixel data is changed in this
				 // class; the getter only returns the stored bitmap.
				 object obj = Resources.GetObject(StringTable.GetString2(35160), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap imageTrans_increase
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // imageTrans_increase uses 35202. It is a separate resource from
				 // imageTrans_decrease, so the two can be swapped or edited independently.
				 object obj = Resources.GetObject(StringTable.GetString2(35202), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}

		internal static global::System.Drawing.Bitmap importToFillShape
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				 // The importToFillShape getter uses key 35244. Like every other member, it
				 // returns null when GetObject returns null and throws InvalidCastException when
				 // the object is not a Bitmap.
				 object obj = Resources.GetObject(StringTable.GetString2(35244), ImageResources2.resourceCulture);
				return (global::System.Drawing.Bitmap)obj;
			}
		}
    }
}
