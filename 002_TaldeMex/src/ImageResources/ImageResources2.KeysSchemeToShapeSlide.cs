/*
 * Exposes bitmap images to the rest of the assembly through static members of ImageResources2,
 * each bound to one integer key. Every member passes its key to StringTable.GetString2 to get a
 * resource name. It then hands that name and resourceCulture to Resources.GetObject and casts the
 * result to Bitmap. Some members are parameterless methods and the rest are read-only properties,
 * but both kinds take the same path and differ only in the key. Nothing is stored in this class
 * between calls, so each access repeats the whole lookup.
 */
namespace ImageResources
{
    using Resources3;
    using System.Drawing;

    internal partial class ImageResources2
    {
        /// <summary>
        /// Passes key 41406 to StringTable.GetString2 and looks up the returned string as the
        /// resource name under resourceCulture. Because this is a method, callers write
        /// LoadIconBitmap01() with parentheses, unlike the property members.
        /// </summary>
        internal static Bitmap LoadIconBitmap01()
        {
            // The explicit cast throws InvalidCastException if the stored object is not a Bitmap.
            // A null from GetObject passes through the cast as null, so callers should be ready
            // for both outcomes.
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41406), resourceCulture);
        }

        /// <summary>
        /// Read-only property with no setter or backing field. Each get runs the lookup with key
        /// 41438, so reading it twice does two lookups.
        /// </summary>
        internal static Bitmap schemeColorSetTool
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41438), resourceCulture);
            }
        }

        /// <summary>
        /// Built like LoadIconBitmap01 but with key 41478; that number alone decides which image
        /// comes back.
        /// </summary>
        internal static Bitmap LoadIconBitmap02()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41478), resourceCulture);
        }

        internal static Bitmap LoadIconBitmap03()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41500), resourceCulture);
        }

        /// <summary>
        /// The property name plays no part in the lookup; only key 41524 picks the resource.
        /// Renaming the property leaves the loaded image unchanged, while editing the number
        /// changes it.
        /// </summary>
        internal static Bitmap sethotkey
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41524), resourceCulture);
            }
        }

        internal static Bitmap setShapePosition
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41546), resourceCulture);
            }
        }

        /// <summary>
        /// setShapeRule uses key 41582 and shapeRule further down uses 43544, so the two fetch
        /// resources under separate names despite their similar member names.
        /// </summary>
        internal static Bitmap setShapeRule
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41582), resourceCulture);
            }
        }

        /// <summary>
        /// Keys rise down the file in uneven steps, for example 41478 to 41500 is 22 and 41500 to
        /// 41524 is 24. A new member's key therefore can't be worked out from its neighbours and
        /// must be one StringTable.GetString2 accepts.
        /// </summary>
        internal static Bitmap LoadIconBitmap04()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41610), resourceCulture);
        }

        /// <summary>
        /// shapeArtDesign (41652) and shapeArtDesigner (41684) pass different keys, so each reads
        /// its own resource.
        /// </summary>
        internal static Bitmap shapeArtDesign
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41652), resourceCulture);
            }
        }

        internal static Bitmap shapeArtDesigner
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41684), resourceCulture);
            }
        }

        /// <summary>
        /// Key 41720 selects the resource. The member name must be spelled exactly as declared,
        /// since C# names are case-sensitive.
        /// </summary>
        internal static Bitmap shapeCloud_ins
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41720), resourceCulture);
            }
        }

        internal static Bitmap LoadIconBitmap05()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41752), resourceCulture);
        }

        internal static Bitmap LoadIconBitmap06()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41790), resourceCulture);
        }

        /// <summary>
        /// One of several ShowHide members (connector, freeform, group, object, picture, plain).
        /// Each carries its own key, here 41818, so they can return different images.
        /// </summary>
        internal static Bitmap shapeConnectorShowHide
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41818), resourceCulture);
            }
        }

        internal static Bitmap LoadIconBitmap07()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(41866), resourceCulture);
        }

        /// <summary>
        /// Resolved through key 41902; like every member here, a failed cast surfaces at the
        /// caller's access, not at startup.
        /// </summary>
        internal static Bitmap shapeFontCalc
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41902), resourceCulture);
            }
        }

        internal static Bitmap shapeFrameShowAll
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41932), resourceCulture);
            }
        }

        internal static Bitmap shapeFreeformShowHide
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(41970), resourceCulture);
            }
        }

        internal static Bitmap shapeFreeformSpaceWord
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42016), resourceCulture);
            }
        }

        internal static Bitmap shapeGroupSlideCenter
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42064), resourceCulture);
            }
        }

        /// <summary>
        /// shapeGroupToJpg (42110) and shapeGroupToPng (42144) differ only in key, so swapping the
        /// numbers would swap which image each returns.
        /// </summary>
        internal static Bitmap shapeGroupToJpg
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42110), resourceCulture);
            }
        }

        internal static Bitmap shapeGroupToPng
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42144), resourceCulture);
            }
        }

        /// <summary>
        /// A numbered method between properties; its key 42178 follows the ascending order of its
        /// neighbours.
        /// </summary>
        internal static Bitmap LoadIconBitmap08()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(42178), resourceCulture);
        }

        internal static Bitmap shapeImageColleage
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42200), resourceCulture);
            }
        }

        internal static Bitmap shapeImageToVetor
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42240), resourceCulture);
            }
        }

        /// <summary>
        /// Key 42278 gives the resource name that resourceCulture qualifies, so which image returns
        /// can depend on the culture value in effect at the call.
        /// </summary>
        internal static Bitmap shapeLib
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42278), resourceCulture);
            }
        }

        internal static Bitmap LoadIconBitmap09()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(42298), resourceCulture);
        }

        internal static Bitmap shapeLock
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42330), resourceCulture);
            }
        }

        internal static Bitmap shapeLockOption
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42352), resourceCulture);
            }
        }

        /// <summary>
        /// shapeLowpoly (42386) and shapeLowpoly2 (42414) are independent lookups; neither one is
        /// derived from the other.
        /// </summary>
        internal static Bitmap shapeLowpoly
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42386), resourceCulture);
            }
        }

        internal static Bitmap shapeLowpoly2
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42414), resourceCulture);
            }
        }

        /// <summary>
        /// Method form again, key 42444. Each call performs a fresh GetObject call.
        /// </summary>
        internal static Bitmap LoadIconBitmap10()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(42444), resourceCulture);
        }

        internal static Bitmap shapeNumCopy
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42478), resourceCulture);
            }
        }

        /// <summary>
        /// Starts a run of nine align members (Bottom, Center, HCenter, HPos, Left, Right, Top,
        /// VCenter, VPos) whose keys run from 42506 to 42878, one distinct key per member.
        /// </summary>
        internal static Bitmap shapeObjectAlignBottom
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42506), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignCenter
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42554), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignHCenter
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42602), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignHPos
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42652), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignLeft
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42696), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignRight
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42740), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignTop
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42786), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignVCenter
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42828), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectAlignVPos
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42878), resourceCulture);
            }
        }

        /// <summary>
        /// shapeObjectGroup (42922), shapeObjectGroupGroup (42958) and shapeObjectGroupShowHide
        /// (43004) are three separate lookups despite sharing a prefix.
        /// </summary>
        internal static Bitmap shapeObjectGroup
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42922), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectGroupGroup
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(42958), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectGroupShowHide
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43004), resourceCulture);
            }
        }

        /// <summary>
        /// Declared with a lower-case "object", so callers must write shapeobjectHFlip;
        /// shapeobjectVFlip below follows the same casing.
        /// </summary>
        internal static Bitmap shapeobjectHFlip
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43056), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectPAMenu_Turn
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43092), resourceCulture);
            }
        }

        /// <summary>
        /// The three same-size members (height 43140, size 43186, width 43228) each resolve their
        /// own key.
        /// </summary>
        internal static Bitmap shapeObjectSameHeight
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43140), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectSameSize
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43186), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectSameWidth
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43228), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectShowHide
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43272), resourceCulture);
            }
        }

        internal static Bitmap shapeObjectSpaceWord
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43314), resourceCulture);
            }
        }

        internal static Bitmap shapeobjectVFlip
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43358), resourceCulture);
            }
        }

        /// <summary>
        /// Uses key 43394. Callers must use the identifier as declared.
        /// </summary>
        internal static Bitmap shapeObjeGroupUnGroup
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43394), resourceCulture);
            }
        }

        internal static Bitmap shapePicShowHide
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43440), resourceCulture);
            }
        }

        internal static Bitmap shapePixeled
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43476), resourceCulture);
            }
        }

        internal static Bitmap shapePositionLines
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43504), resourceCulture);
            }
        }

        internal static Bitmap shapeRule
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43544), resourceCulture);
            }
        }

        /// <summary>
        /// LoadIconBitmap11 (43566) and LoadIconBitmap12 (43598) are adjacent methods with no
        /// property between them; each does its own lookup.
        /// </summary>
        internal static Bitmap LoadIconBitmap11()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(43566), resourceCulture);
        }

        internal static Bitmap LoadIconBitmap12()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(43598), resourceCulture);
        }

        internal static Bitmap shapesDesignLayout
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43632), resourceCulture);
            }
        }

        /// <summary>
        /// LoadIconBitmap13 uses key 43672 and LoadIconBitmap14 uses 43700, the last two numbered
        /// methods in the file.
        /// </summary>
        internal static Bitmap LoadIconBitmap13()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(43672), resourceCulture);
        }

        internal static Bitmap LoadIconBitmap14()
        {
            return (Bitmap) Resources.GetObject(StringTable.GetString2(43700), resourceCulture);
        }

        internal static Bitmap shapeShowAll
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43722), resourceCulture);
            }
        }

        /// <summary>
        /// shapeShowAll (43722) and shapeShowHide (43750) are separate resources, as are
        /// shapeFrameShowAll and the other ShowHide members.
        /// </summary>
        internal static Bitmap shapeShowHide
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43750), resourceCulture);
            }
        }

        /// <summary>
        /// Uses key 43780, the highest in the file. It is distinct from shapeGroupSlideCenter
        /// (42064), so the two slide-center members read different images.
        /// </summary>
        internal static Bitmap shapeSlideCenter
        {
            get
            {
                return (Bitmap) Resources.GetObject(StringTable.GetString2(43780), resourceCulture);
            }
        }
    }
}
