using Resources3;
namespace ImageResources
{
	internal partial class ImageResources2 {
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage01() {
			object obj = Resources.GetObject(StringTable.GetString2(23262), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap quickAlign {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39158), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage02() {
			object obj = Resources.GetObject(StringTable.GetString2(39182), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap quickTranslate {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39218), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap quickWipeAnim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39250), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap recharge {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39280), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap reCloseAllFile {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39300), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap reCloseOtherFile {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39332), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage03() {
			object obj = Resources.GetObject(StringTable.GetString2(39368), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage04() {
			object obj = Resources.GetObject(StringTable.GetString2(39386), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage05() {
			object obj = Resources.GetObject(StringTable.GetString2(39404), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage06() {
			object obj = Resources.GetObject(StringTable.GetString2(39428), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap referenceShape {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39450), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage07() {
			object obj = Resources.GetObject(StringTable.GetString2(39482), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap reloadShapes {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39514), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap reNameFile {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39542), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap reOpenFile {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39566), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap replaceColorTool {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39590), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap reSaveFile {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39626), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_bktheme_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39650), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_muban {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39694), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_muban_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39726), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_photo_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39766), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_picture_ins {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39806), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_picture_ins07 {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39850), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_png {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39898), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_png_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39926), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_ppt_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39962), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_shape {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(39998), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_shape_ins {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40030), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_shape_ins07 {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40070), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_shape_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40114), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_shapecolor_enter {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40154), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Resource_shapecolor_sim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40208), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ResourceLib {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40258), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_autoSave {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40284), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_createPath {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40318), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_delAnim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40356), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage08() {
			object obj = Resources.GetObject(StringTable.GetString2(40388), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage09() {
			object obj = Resources.GetObject(StringTable.GetString2(40424), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage10() {
			object obj = Resources.GetObject(StringTable.GetString2(40458), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_logo_ok {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40490), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_logo_peltarel {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40522), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage11() {
			object obj = Resources.GetObject(StringTable.GetString2(40560), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage12() {
			object obj = Resources.GetObject(StringTable.GetString2(40600), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_pocketer {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40640), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_replace {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40674), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_superLock {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40706), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap ribbon_windCopy {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(40742), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage13() {
			object obj = Resources.GetObject(StringTable.GetString2(40776), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage14() {
			object obj = Resources.GetObject(StringTable.GetString2(40820), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage15() {
			object obj = Resources.GetObject(StringTable.GetString2(40870), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage16() {
			object obj = Resources.GetObject(StringTable.GetString2(40912), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage17() {
			object obj = Resources.GetObject(StringTable.GetString2(40956), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage18() {
			object obj = Resources.GetObject(StringTable.GetString2(40998), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage19() {
			object obj = Resources.GetObject(StringTable.GetString2(41040), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage20() {
			object obj = Resources.GetObject(StringTable.GetString2(41082), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage21() {
			object obj = Resources.GetObject(StringTable.GetString2(41124), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage22() {
			object obj = Resources.GetObject(StringTable.GetString2(41166), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage23() {
			object obj = Resources.GetObject(StringTable.GetString2(41208), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage24() {
			object obj = Resources.GetObject(StringTable.GetString2(41250), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap roundPathAnim {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(41292), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap GetIconImage25() {
			object obj = Resources.GetObject(StringTable.GetString2(41322), resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap saveToFile {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(41346), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 (位图)  的 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap saveToFileribbon {
			get {
				object obj = Resources.GetObject(StringTable.GetString2(41370), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
